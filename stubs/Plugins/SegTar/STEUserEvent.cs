using System.Collections.Generic;

// Stand-in for the SegTar SDK's STEUserEvent: the user's ids and details for segmentation.
namespace SegTar
{
	public class STEUserEvent
	{
		public string mongoID;
		public string idfa;
		public string fbID;
		public string gcID;
		public Dictionary<string, object> details;
	}
}
