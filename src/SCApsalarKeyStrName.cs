/// <summary>
/// Names of analytics key strings. The view files import the index type by alias.
/// </summary>
public class SCApsalarKeyStrName
{
	public enum eKeyStrName
	{
	}
}
