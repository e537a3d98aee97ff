// Stand-in for the Facebook SDK's IAppLinkResult: the deep link the app was opened with.
namespace Facebook.Unity
{
	public interface IAppLinkResult : IResult
	{
		string TargetUrl { get; }
	}
}
