namespace StarChef
{
	/// <summary>
	/// A player who answered one of the user's help requests: id, name, level and stars.
	/// </summary>
	public class SCRequestHelperInfo
	{
		private string mHelperID;
		private string mHelperName;
		private int mHelperLvl;
		private int mHelperStar;

		public SCRequestHelperInfo(string inHelperID, string inHelperName, int inHelperLvl, int inHelperStar)
		{
			mHelperID = inHelperID;
			mHelperName = inHelperName;
			mHelperLvl = inHelperLvl;
			mHelperStar = inHelperStar;
		}

		public string GetHelperID()
		{
			return mHelperID;
		}

		public string GetHelperName()
		{
			return mHelperName;
		}

		public int GetHelperLvl()
		{
			return mHelperLvl;
		}

		public int GetHelperStar()
		{
			return mHelperStar;
		}
	}
}
