// Stand-in for the older Tapjoy plugin's namespace, which the game imports without calling any of
// its types: it holds nothing callable.
namespace TapJoyPlugin
{
	internal static class TapJoyPluginNamespace
	{
	}
}
