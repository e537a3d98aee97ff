// Stand-in for the Singular SDK's own namespace, which the game imports without calling any of its
// types: it holds nothing callable.
namespace Singular
{
	internal static class SingularNamespace
	{
	}
}
