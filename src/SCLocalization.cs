/// <summary>
/// Indexes of localized strings. The view files import the index type by alias.
/// </summary>
public class SCLocalization
{
	public enum StringIndex
	{
	}
}
