namespace StarChef
{
	public enum SCRedesignStates
	{
	}
}
