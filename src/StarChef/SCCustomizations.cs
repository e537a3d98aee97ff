namespace StarChef
{
	/// <summary>
	/// Z orders of dialog layers, from messages up to the level-up dialog on top.
	/// </summary>
	public class SCCustomizations
	{
		public enum LayerList
		{
			eLayerMessages = 80,
			eLayerPopUpsMain = 90,
			eLayerDialogFull = 95,
			eLayerLevelUp = 100
		}
	}
}
