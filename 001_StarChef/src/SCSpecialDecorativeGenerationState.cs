namespace StarChef
{
	/// <summary>
	/// Steps of a special decorative that earns items, in order: it starts, generates for its
	/// earn duration, waits to be collected, and after its last item waits to be bought again
	/// (3, which IsGenerationCompleted tests).
	/// </summary>
	public class SCSpecialDecorativeGenerationState
	{
		public const int eSCInit = 0;
		public const int eSCGenerate = 1;
		public const int eSCCollect = 2;
		public const int eSCBuyItems = 3;
	}
}
