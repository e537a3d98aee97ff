using UnityEngine;
using Neuron;

namespace StarChef
{
	/// <summary>
	/// Holds a single selector-with-parameter reference in mSelector.
	/// </summary>
	public class SCChefStoreUpdateTarget
	{
		public CSelectorWithParam	mSelector;
	}
}
