namespace Neuron
{
	/// <summary>
	/// How a CCoverFlowElement lays out its elements.
	/// </summary>
	public class CoverFlowInfo
	{
		public int numberOfElements;
		public float gapBetweenElement;
		public int visibleCountOfElementInOneEnd;
		public CSize elementSize;
		public float elementScaleValue = 1.0f;
		public float elementYDisplacementValue;
	}
}
