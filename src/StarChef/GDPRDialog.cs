namespace StarChef
{
	/// <summary>
	/// The privacy consent dialog; its view does the asking.
	/// </summary>
	public class GDPRDialog : DialogScene
	{
	}
}
