// Stand-in for the Freshdesk plugin's FreshDeskEventListener: the receiver of the support SDK's
// replies, here the unread message count.
public class FreshDeskEventListener
{
	public static FreshDeskEventListener _instance = new FreshDeskEventListener();

	public int _fdCount;

	public void FDGetCount(string inCount)
	{
		int.TryParse(inCount, out _fdCount);
	}
}
