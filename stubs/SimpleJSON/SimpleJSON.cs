// Stand-in for SimpleJSON (the old flavour: JSONNode, JSONClass, JSONArray, JSONData): parses JSON (System.Text.Json
// reads it), indexes objects and arrays, converts values to string/int/float, writes JSON back with ToString().
// A missing key gives a JSONLazyCreator that compares == null.
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.Encodings.Web;
using System.Text.Json;

namespace SimpleJSON
{
    public class JSONNode
    {
        /// <summary>
        /// Assigning through a missing key is dropped here, unlike SimpleJSON, whose lazy creator
        /// builds a new object and attaches it to its parent.
        /// </summary>
        public virtual JSONNode this[string key] { get => new JSONLazyCreator(); set { } }
        public virtual string Value => "";
        public JSONArray AsArray => this as JSONArray;
        public JSONClass AsObject => this as JSONClass;
        /// <summary>
        /// Parses as a double and truncates, so "2.7" gives 2, where SimpleJSON's int.TryParse
        /// gives 0 for it.
        /// </summary>
        public int AsInt => double.TryParse(Value, NumberStyles.Float, CultureInfo.InvariantCulture, out var v) ? (int)v : 0;
        public virtual void Add(string key, JSONNode item) { }
        public override string ToString() => "";

        public static JSONNode Parse(string json)
        {
            using var doc = JsonDocument.Parse(json, new JsonDocumentOptions { AllowTrailingCommas = true, CommentHandling = JsonCommentHandling.Skip });
            return From(doc.RootElement);
        }

        static JSONNode From(JsonElement e)
        {
            JSONNode n;
            switch (e.ValueKind)
            {
                case JsonValueKind.Object: n = new JSONClass(); foreach (var p in e.EnumerateObject()) n.Add(p.Name, From(p.Value)); return n;
                case JsonValueKind.Array: n = new JSONArray(); foreach (var x in e.EnumerateArray()) n.Add(null, From(x)); return n;
                case JsonValueKind.String: return new JSONData(e.GetString());
                // Numbers, booleans and null are written back unquoted, where the old SimpleJSON
                // quotes every value.
                default: return new JSONData(e.GetRawText()) { quoted = false };
            }
        }

        static readonly JsonSerializerOptions plain = new() { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };
        internal static string Quote(string s) => JsonSerializer.Serialize(s, plain);

        public static implicit operator JSONNode(string s) => new JSONData(s);
        public static implicit operator string(JSONNode d) => d == null ? null : d.Value;
        public static implicit operator int(JSONNode d) => d == null ? 0 : d.AsInt;
        public static implicit operator float(JSONNode d)
            => d != null && float.TryParse(d.Value, NumberStyles.Float, CultureInfo.InvariantCulture, out var v) ? v : 0f;

        public static bool operator ==(JSONNode a, object b) => b == null && a is JSONLazyCreator || ReferenceEquals(a, b);
        public static bool operator !=(JSONNode a, object b) => !(a == b);
        public override bool Equals(object o) => this == o;
        public override int GetHashCode() => base.GetHashCode();
    }

    public class JSONClass : JSONNode
    {
        readonly Dictionary<string, JSONNode> dict = new();
        public override JSONNode this[string key] { get => dict.TryGetValue(key, out var n) ? n : new JSONLazyCreator(); set => dict[key] = value; }
        public override void Add(string key, JSONNode item) => dict[key] = item;
        public override string ToString() => "{" + string.Join(",", dict.Select(p => Quote(p.Key) + ":" + p.Value.ToString())) + "}";
    }

    public class JSONArray : JSONNode
    {
        readonly List<JSONNode> list = new();
        public override void Add(string key, JSONNode item) => list.Add(item);
        public IEnumerator<JSONNode> GetEnumerator() => list.GetEnumerator();
        public override string ToString() => "[" + string.Join(",", list) + "]";
    }

    public class JSONData : JSONNode
    {
        readonly string data;
        internal bool quoted = true;
        public JSONData(string v) => data = v;
        public override string Value => data;
        public override string ToString() => quoted ? Quote(data) : data;
    }

    public class JSONLazyCreator : JSONNode { }
}
