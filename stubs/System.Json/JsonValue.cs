// Stand-in for System.Json.JsonValue (Xamarin System.Json): reads JSON with System.Text.Json, ToString gives the JSON text.
using System.IO;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace System.Json
{
    public class JsonValue
    {
        private static readonly JsonSerializerOptions WriteOptions = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

        private readonly JsonNode node;

        private JsonValue(JsonNode node)
        {
            this.node = node;
        }

        /// <summary>
        /// Load and Parse give a plain JsonValue that can only be turned back into text, whereas
        /// System.Json returns a JsonObject, JsonArray or JsonPrimitive with members for reading
        /// values, which this stub lacks.
        /// </summary>
        public static JsonValue Load(Stream stream)
        {
            return new JsonValue(JsonNode.Parse(stream));
        }

        public static JsonValue Parse(string jsonString)
        {
            return new JsonValue(JsonNode.Parse(jsonString));
        }

        public override string ToString()
        {
            return node == null ? "null" : node.ToJsonString(WriteOptions);
        }
    }
}
