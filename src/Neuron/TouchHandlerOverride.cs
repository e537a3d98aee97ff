using System.Collections.Generic;

namespace Neuron
{
	/// <summary>
	/// A touch handler of a CRenderElement; returns whether the touch was handled.
	/// </summary>
	public delegate bool TouchHandlerOverride(List<CTouch> inTouches, CEvent inEvent);
}
