namespace StarChef
{
	/// <summary>
	/// Steps of a special decorative that earns items, as the tap on it reads them: it starts (0),
	/// generates for its earn duration (2, the tap shows its status), waits to be collected (3,
	/// which IsGenerationCompleted tests and the tap collects), and after its last item waits to be
	/// bought again (1, the tap offers the renewal).
	/// </summary>
	public class SCSpecialDecorativeGenerationState
	{
		public const int eSCInit = 0;
		public const int eSCBuyItems = 1;
		public const int eSCGenerate = 2;
		public const int eSCCollect = 3;
	}
}
