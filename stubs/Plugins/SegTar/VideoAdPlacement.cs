// Stand-in for the SegTar SDK's VideoAdPlacement: where a video or interstitial ad was placed.
namespace SegTar
{
	public enum VideoAdPlacement
	{
		VAPlacement_MAIN_MENU = 1
	}
}
