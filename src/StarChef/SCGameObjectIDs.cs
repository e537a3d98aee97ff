namespace StarChef
{
	/// <summary>
	/// Tags read by SCGameObjectManager.FriendSceneAndReplaceableTouches.cs.
	/// A tag that names an element of a screen's own tag enum takes that enum's number; the
	/// others have numbers of their own, unique in this class.
	/// </summary>
	public enum SCGameObjectIDs
	{
		eGameEntityIDVehicleAgency = 3700100,
		eGameEntityIDVehicleCatering = 3700200
	}
}
