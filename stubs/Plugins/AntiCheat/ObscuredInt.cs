// Stand-in for Code Stage Anti-Cheat Toolkit's ObscuredInt: an int kept hidden in memory on a
// device. Here it holds its value as a plain int does and converts to and from int.
namespace CodeStage.AntiCheat.ObscuredTypes
{
	public struct ObscuredInt
	{
		private int mValue;

		public static implicit operator ObscuredInt(int inValue)
		{
			return new ObscuredInt { mValue = inValue };
		}

		public static implicit operator int(ObscuredInt inValue)
		{
			return inValue.mValue;
		}

		public override string ToString()
		{
			return mValue.ToString();
		}
	}
}
