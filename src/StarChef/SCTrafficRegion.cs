using System.Collections.Generic;
using Neuron;

namespace StarChef
{
	/// <summary>
	/// One region of the traffic_details bundle: its driving paths, each a list of tile
	/// coordinates.
	/// </summary>
	public class SCTrafficRegion
	{
		public uint mRegionID;
		public List<List<CPoint>> mRegionPaths = new List<List<CPoint>>();
	}
}
