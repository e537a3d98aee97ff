namespace StarChef
{
	/// <summary>
	/// Basic decorative pattern of the UI scene.
	/// </summary>
	public enum SCBasicDecorativePattern
	{
		ePatternNone = 0
	}
}
