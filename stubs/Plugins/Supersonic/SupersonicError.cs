// Stand-in for the Supersonic SDK's SupersonicError: why a video could not start or show.
public class SupersonicError
{
	private int mCode;
	private string mDescription;

	public SupersonicError(int inCode, string inDescription)
	{
		mCode = inCode;
		mDescription = inDescription;
	}
}
