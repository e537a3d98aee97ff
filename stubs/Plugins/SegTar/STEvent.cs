using System.Collections.Generic;

// Stand-in for the SegTar SDK's STEvent: one game event for segmentation.
namespace SegTar
{
	public class STEvent
	{
		public string eventName;
		public double numericValue;
		public string textValue;
		public Dictionary<string, object> attributes;
		public STEventType evenType;
	}
}
