// Stand-in for the Photon LoadBalancing client library's namespace, which the game imports without
// calling any of its types: it holds nothing callable.
namespace ExitGames.Client.Photon.LoadBalancing
{
	internal static class LoadBalancingNamespace
	{
	}
}
