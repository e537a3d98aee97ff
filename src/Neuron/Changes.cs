using System;

namespace Neuron
{
	/// <summary>
	/// What changed on an element since it was last drawn, one bit each, so that several changes
	/// combine with | and are tested with &amp;.
	/// </summary>
	[Flags]
	public enum Changes
	{
		Frame = 1,
		Color = 2,
		Alpha = 4,
		Visibility = 8,
		Scale = 16,
		Skew = 32,
		Graphics = 64,
		Shader = 128,
		ZOrder = 256
	}
}
