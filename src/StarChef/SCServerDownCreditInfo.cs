namespace StarChef
{
	/// <summary>
	/// A credit the server grants after downtime: its id, the kind of currency (typeNum), the
	/// amount and the message shown with it.
	/// </summary>
	public struct SCServerDownCreditInfo
	{
		public int serverDownCreditId;
		public int typeNum;
		public int creditVal;
		public string creditMsgMsg;
	}
}
