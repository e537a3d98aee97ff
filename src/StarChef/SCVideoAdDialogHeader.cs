/*
 * Declares an empty class with only a parameterless, empty constructor.
 */
using UnityEngine;

namespace StarChef
{
	public class SCVideoAdDialogHeader
	{
		public SCVideoAdDialogHeader()
		{
		}
	}
}
