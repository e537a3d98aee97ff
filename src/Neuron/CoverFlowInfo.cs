namespace Neuron
{
	/// <summary>
	/// How a CCoverFlowElement lays out its elements (a value: callers fill every field).
	/// </summary>
	public struct CoverFlowInfo
	{
		public int numberOfElements;
		public float gapBetweenElement;
		public int visibleCountOfElementInOneEnd;
		public CSize elementSize;
		public float elementScaleValue;
		public float elementYDisplacementValue;
	}
}
