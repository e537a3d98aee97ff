namespace StarChef
{
	public enum SCWineCounterUISceneTags
	{
		/// <summary>
		/// Tags for the wine counter's list, close button and header.
		/// </summary>
		eSCWineCounterUISceneList = 9948,
		eSCWineCounterUISceneCloseBtn = 10940,
		eSCWineCounterUISceneHeaderText = 11940
	}
}
