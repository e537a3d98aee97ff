/// <summary>
/// Names of key-value pairs. The view files import the index type by alias.
/// </summary>
public class SCKeyValueName
{
	public enum eKeyValueName
	{
	}
}
