// Stand-in for the Kochava attribution SDK's namespace, which the game imports without calling any
// of its types: it holds nothing callable.
namespace Kochava
{
	internal static class KochavaNamespace
	{
	}
}
