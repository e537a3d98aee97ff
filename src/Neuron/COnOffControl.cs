using UnityEngine;

namespace Neuron
{
	/// <summary>
	/// A switch: on shows its second image, off its first.
	/// </summary>
	public class COnOffControl : CRenderElement
	{
		protected bool mState;
		private CControlElement mControlElement;

		public CRenderElement renderElement
		{
			get { return this; }
		}

		public CControlElement controlElement
		{
			get
			{
				if (mControlElement == null)
				{
					mControlElement = GetComponent<CControlElement>();
					if (mControlElement == null)
					{
						mControlElement = gameObject.AddComponent<CControlElement>();
					}
					// The switch keeps its own image: the pressed look must not change it.
					mControlElement.m_PressedStateOverride = inPressed => { };
				}
				return mControlElement;
			}
		}

		public void SetState(bool val)
		{
			mState = val;
			SetCurrentGraphicsIndex(mState && GetGraphics().Count > 1 ? 1 : 0);
		}

		public bool GetState()
		{
			return mState;
		}
	}
}
