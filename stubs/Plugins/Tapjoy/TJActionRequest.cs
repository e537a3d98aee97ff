// Stand-in for the Tapjoy SDK's TJActionRequest: a purchase or reward request from a placement,
// which the game marks completed. The stand-in never makes one.
namespace TapjoyUnity
{
	public class TJActionRequest
	{
		public void Completed()
		{
		}
	}
}
