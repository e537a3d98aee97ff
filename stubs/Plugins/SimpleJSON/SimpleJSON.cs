// Stand-in for the SimpleJSON library's namespace, which the game imports without calling any of its
// types: it holds nothing callable.
namespace SimpleJSON
{
	internal static class SimpleJSONNamespace
	{
	}
}
