/*
 * Holds a next expression name, an image change map and a clear flag; Clone copies these from
 * another instance but shares its dictionary object.
 */
using System.Collections.Generic;

namespace StarChef
{
	public class SCExpressionChangeInfo
	{
		public string mNextExpression;
		public Dictionary<string, string> mImageChanges;
		public bool mShoulClear;

		public SCExpressionChangeInfo()
		{
			mImageChanges = new Dictionary<string, string>();
		}

		public void Clone(SCExpressionChangeInfo info)
		{
			mNextExpression = info.mNextExpression.Clone().ToString();
			mShoulClear = info.mShoulClear;
			mImageChanges = info.mImageChanges;
		}
	}
}
