// Stand-in for the Supersonic SDK's SupersonicPlacement: the placement a rewarded video was shown
// for. No video is ever shown, so the stand-in never makes one.
public class SupersonicPlacement
{
	private string mPlacementName = string.Empty;

	public string getPlacementName()
	{
		return mPlacementName;
	}
}
