// Replacement for the JSON library the client was written against: the members its callers use,
// handing the work on to Newtonsoft.Json.
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

public class JSONObject
{
    public readonly JToken token;

    public JSONObject(string json) : this(JToken.Parse(json)) { }

    public JSONObject(JToken token)
    {
        this.token = token ?? JValue.CreateNull();
    }

    public string str => token.Type == JTokenType.String ? (string)token : null;
    public float n => token.Type == JTokenType.Integer || token.Type == JTokenType.Float ? (float)token : 0;
    public bool b => token.Type == JTokenType.Boolean && (bool)token;
    public bool IsNull => token.Type == JTokenType.Null;
    public List<JSONObject> list => token.Children().Select(child => new JSONObject(child is JProperty property ? property.Value : child)).ToList();
    public int Count => token is JContainer container ? container.Count : 0;

    public JSONObject this[int index] => token is JArray array && index < array.Count ? new JSONObject(array[index]) : null;
    public JSONObject this[string key] => GetField(key);

    public JSONObject GetField(string key)
    {
        return HasField(key) ? new JSONObject(token[key]) : null;
    }

    public bool HasField(string key)
    {
        return token is JObject obj && obj.ContainsKey(key);
    }

    /// <summary>
    /// Writes the key's value into field, converted to the field's type; an absent key leaves the field as it was.
    /// </summary>
    public void GetField<T>(ref T field, string key)
    {
        if (HasField(key))
            field = token[key].ToObject<T>();
    }

    public string Print()
    {
        return token.ToString(Formatting.None);
    }

    public override string ToString()
    {
        return Print();
    }
}
