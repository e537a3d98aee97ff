namespace StarChef
{
	/// <summary>
	/// Steps of a special decorative that earns items, as the tap on it reads them: it starts,
	/// waits to be bought again after its last item (1, the renew dialog), generates for its earn
	/// duration (2, the status scene) and waits to be collected (3, which IsGenerationCompleted
	/// tests).
	/// </summary>
	public class SCSpecialDecorativeGenerationState
	{
		public const int eSCInit = 0;
		public const int eSCBuyItems = 1;
		public const int eSCGenerate = 2;
		public const int eSCCollect = 3;
	}
}
