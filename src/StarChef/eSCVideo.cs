/*
 * Which video ad provider to use, with None as the zero default.
 */
namespace StarChef
{
	public enum eSCVideo
	{
		eSCVideoAdNone,
		eSCVideoAdVungle,
		eSCVideoAdTapjoy,
		eSCVideoAdChartBoost,
		eSCVideoAdSuperSonic
	}
}
