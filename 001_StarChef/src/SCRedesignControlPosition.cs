namespace StarChef
{
	public enum SCRedesignControlPosition
	{
		eRedesignControlPositionDown = 0,
		eRedesignControlPositionTop = 1,
		eRedesignControlPositionCenter = 2,
		eRedesignControlPositionUp = 3
	}
}
