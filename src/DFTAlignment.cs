/*
 * Declares an enum offering three alignment choices: left, center and right.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;


public enum DFTAlignment
{
	Left,
	Center,
	Right
}
