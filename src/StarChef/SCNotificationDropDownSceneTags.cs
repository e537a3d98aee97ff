/*
 * Two drop-down tags: description 6716, icon 4617.
 */
namespace StarChef
{
	public enum SCNotificationDropDownSceneTags
	{
		eNotificationDesc = 6716,
		eNotificationIcon = 4617
	}
}
