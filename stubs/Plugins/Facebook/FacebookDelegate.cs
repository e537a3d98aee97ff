// Stand-in for the Facebook SDK's FacebookDelegate and InitDelegate callbacks.
namespace Facebook.Unity
{
	public delegate void FacebookDelegate<T>(T inResult) where T : IResult;

	public delegate void InitDelegate();
}
