/// <summary>
/// Names of key strings. The view files import the index type by alias.
/// </summary>
public class SCKeyStrName
{
	public enum eKeyStrName
	{
	}
}
