/*
 * Message status codes; success is 301, so failure is implicitly 302.
 */
namespace StarChef
{
	public enum SC_MESSAGE_STATUS
	{
		SC_STATUS_SUCCESS = 301,
		SC_STATUS_FAILED
	}
}
