/*
 * Manual reference count that starts at one: Retain increments it, and Release decrements it and
 * calls Dispose once it reaches zero or below, including on every further Release.
 */
using UnityEngine;

namespace Neuron
{
	public class CRoot : System.IDisposable
	{
		[SerializeField] int mRetainCount;
		
		public CRoot ()
		{
			mRetainCount = 1;
		}
		
		public void Retain()
		{
			++mRetainCount;
		}
		
		public void Release()
		{
			--mRetainCount;
			if (mRetainCount <= 0)
			{
				Dispose ();
			}
		}
		
		public int GetRetainCount ()
		{
			return mRetainCount;
		}
		
		public virtual void Dispose() {}
	}
}
