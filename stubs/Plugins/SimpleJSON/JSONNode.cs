using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.Json;

// Stand-in for the SimpleJSON library's JSONNode: one value of a JSON tree (object, array, string,
// number, true/false or null). ToString writes it back as JSON text, through System.Text.Json.
namespace SimpleJSON
{
	public class JSONNode
	{
		private JsonValueKind mKind;
		private string mValue;
		private List<JSONNode> mItems = new List<JSONNode>();
		private Dictionary<string, JSONNode> mFields = new Dictionary<string, JSONNode>();

		internal static JSONNode FromElement(JsonElement inElement)
		{
			JSONNode lNode = new JSONNode();
			lNode.mKind = inElement.ValueKind;
			if (inElement.ValueKind == JsonValueKind.Object)
			{
				foreach (JsonProperty lProperty in inElement.EnumerateObject())
					lNode.mFields[lProperty.Name] = FromElement(lProperty.Value);
			}
			else if (inElement.ValueKind == JsonValueKind.Array)
			{
				foreach (JsonElement lItem in inElement.EnumerateArray())
					lNode.mItems.Add(FromElement(lItem));
			}
			else if (inElement.ValueKind == JsonValueKind.String)
				lNode.mValue = inElement.GetString();
			else if (inElement.ValueKind != JsonValueKind.Null)
				lNode.mValue = inElement.GetRawText();
			return lNode;
		}

		public JSONNode this[string inKey]
		{
			get
			{
				JSONNode lNode;
				mFields.TryGetValue(inKey, out lNode);
				return lNode;
			}
		}

		public JSONNode this[int inIndex]
		{
			get { return inIndex >= 0 && inIndex < mItems.Count ? mItems[inIndex] : null; }
		}

		public int Count
		{
			get { return mKind == JsonValueKind.Object ? mFields.Count : mItems.Count; }
		}

		public string Value
		{
			get { return mValue; }
		}

		public override string ToString()
		{
			using (MemoryStream lStream = new MemoryStream())
			{
				using (Utf8JsonWriter lWriter = new Utf8JsonWriter(lStream))
				{
					Write(lWriter);
				}
				return Encoding.UTF8.GetString(lStream.ToArray());
			}
		}

		private void Write(Utf8JsonWriter inWriter)
		{
			switch (mKind)
			{
			case JsonValueKind.Object:
				inWriter.WriteStartObject();
				foreach (KeyValuePair<string, JSONNode> lField in mFields)
				{
					inWriter.WritePropertyName(lField.Key);
					lField.Value.Write(inWriter);
				}
				inWriter.WriteEndObject();
				break;
			case JsonValueKind.Array:
				inWriter.WriteStartArray();
				foreach (JSONNode lItem in mItems)
					lItem.Write(inWriter);
				inWriter.WriteEndArray();
				break;
			case JsonValueKind.String:
				inWriter.WriteStringValue(mValue);
				break;
			case JsonValueKind.Null:
				inWriter.WriteNullValue();
				break;
			default:
				inWriter.WriteRawValue(mValue);
				break;
			}
		}
	}
}
