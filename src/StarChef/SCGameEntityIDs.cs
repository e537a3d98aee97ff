namespace StarChef
{
	/// <summary>
	/// Tags read by SCTileMapScene.RedesignAndAnimations.cs.
	/// A tag that names an element of a screen's own tag enum takes that enum's number; the
	/// others have numbers of their own, unique in this class.
	/// </summary>
	public enum SCGameEntityIDs
	{
		eFortuneHutClosedID = 3600100,
		eStarUpBillboard = 3600200
	}
}
