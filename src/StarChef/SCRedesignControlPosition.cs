namespace StarChef
{
	/// <summary>
	/// Values passed on and compared by SCCookingStationObject.cs, SCGameObject.cs, SCGameObjectManager.Placement.cs, SCTileMapScene.ObjectPlacement.cs and others.
	/// </summary>
	public enum SCRedesignControlPosition
	{
		eRedesignControlPositionDown = 0,
		eRedesignControlPositionTop = 1,
		eRedesignControlPositionCenter = 2,
		eRedesignControlPositionUp = 3
	}
}
