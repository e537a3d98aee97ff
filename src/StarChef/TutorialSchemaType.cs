/*
 * Numbers two tutorial schema variants from 1, so the second is implicitly 2 and the default value
 * 0 names neither.
 */
using UnityEngine;

namespace StarChef
{
	internal enum TutorialSchemaType 
	{
		eTutorialSchemaType1 = 1,
		eTutorialSchemaType2,
	}
}
