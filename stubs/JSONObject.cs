// A small replacement of the JSONObject library, which no registry serves: only what DataManager calls.
// Parsing is handed to System.Text.Json.
using System.Collections.Generic;
using System.Text.Json;

public class JSONObject
{
    public string str;
    public long i;
    public List<JSONObject> list;
    private List<string> m_Keys;

    public JSONObject(string text)
    {
        using (JsonDocument document = JsonDocument.Parse(text))
        {
            Read(document.RootElement);
        }
    }

    private JSONObject(JsonElement element)
    {
        Read(element);
    }

    public int Count
    {
        get { return list == null ? 0 : list.Count; }
    }

    public JSONObject this[int index]
    {
        get { return list[index]; }
    }

    /// <summary>
    /// The value of the named field, or null when this object has no such field.
    /// </summary>
    public JSONObject GetField(string name)
    {
        int index = m_Keys == null ? -1 : m_Keys.IndexOf(name);
        return index < 0 ? null : list[index];
    }

    public static implicit operator bool(JSONObject json)
    {
        return json != null;
    }

    private void Read(JsonElement element)
    {
        switch (element.ValueKind)
        {
            case JsonValueKind.Object:
                m_Keys = new List<string>();
                list = new List<JSONObject>();
                foreach (JsonProperty property in element.EnumerateObject())
                {
                    m_Keys.Add(property.Name);
                    list.Add(new JSONObject(property.Value));
                }
                break;
            case JsonValueKind.Array:
                list = new List<JSONObject>();
                foreach (JsonElement item in element.EnumerateArray())
                {
                    list.Add(new JSONObject(item));
                }
                break;
            case JsonValueKind.String:
                str = element.GetString();
                break;
            case JsonValueKind.Number:
                // Only the integer field is filled here: a fractional number is cut to its whole
                // part, and true, false and null leave every field empty. The library also keeps
                // floating and boolean values.
                i = element.TryGetInt64(out long value) ? value : (long)element.GetDouble();
                break;
        }
    }
}
