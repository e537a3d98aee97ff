// Stand-in for the SegTar SDK's STEventType: whether an event counts every time or once.
namespace SegTar
{
	public enum STEventType
	{
		STEventType_default = 0,
		STEventType_onetime = 1
	}
}
