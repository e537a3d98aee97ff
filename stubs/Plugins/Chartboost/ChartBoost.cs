// Stand-in for the Chartboost ads SDK's namespace, which the game imports without calling any of
// its types: it holds nothing callable (and so shows no ad).
namespace ChartBoost
{
	internal static class ChartBoostNamespace
	{
	}
}
