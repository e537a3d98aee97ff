// Stand-in for the MiniJSON library's namespace, which the game imports without calling any of its
// types: it holds nothing callable.
namespace MiniJSON
{
	internal static class MiniJSONNamespace
	{
	}
}
