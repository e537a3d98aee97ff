using System.Text.Json;

// Stand-in for the SimpleJSON library's JSON: parses a JSON text into a JSONNode tree, handing the
// parsing to System.Text.Json.
namespace SimpleJSON
{
	public static class JSON
	{
		public static JSONNode Parse(string inJson)
		{
			using (JsonDocument lDocument = JsonDocument.Parse(inJson))
			{
				return JSONNode.FromElement(lDocument.RootElement);
			}
		}
	}
}
