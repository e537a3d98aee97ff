namespace StarChef
{
	public enum SCSCeneZoomDirection
	{
		eSCSCeneZoomDirectionNone = 0,
		eSCSCeneZoomDirectionIn = 1,
		eSCSCeneZoomDirectionOut = 2
	}
}
