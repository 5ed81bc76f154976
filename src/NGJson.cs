using System.Text.Json;

/// <summary>
/// Reads the ranking server's answers: a JSON array of objects, or one object.
/// </summary>
public class NGJson {

	JsonElement root;

	public NGJson(string text)
	{
		root = JsonDocument.Parse(text).RootElement;
	}

	/// <summary>
	/// The value of key in the index-th object as a string; null when it is missing.
	/// </summary>
	public string GetData(int index, string key)
	{
		JsonElement item = root;
		if(root.ValueKind == JsonValueKind.Array)
		{
			if(root.GetArrayLength() <= index)
				return null;
			item = root[index];
		}

		JsonElement value;
		if(item.ValueKind != JsonValueKind.Object || !item.TryGetProperty(key, out value))
			return null;
		return value.ValueKind == JsonValueKind.String ? value.GetString() : value.GetRawText();
	}
}
