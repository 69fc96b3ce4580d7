// Replaces the LitJson library's JsonMapper, on System.Text.Json.
using System.Text.Json;

namespace LitJson
{
    /// <summary>
    /// Reads JSON into a JsonData tree or into plain classes (public fields and properties), and writes
    /// objects back to JSON text.
    /// </summary>
    public class JsonMapper
    {
        private static readonly JsonSerializerOptions options = new JsonSerializerOptions
        {
            IncludeFields = true,
            ReadCommentHandling = JsonCommentHandling.Skip,
            AllowTrailingCommas = true
        };

        private static readonly JsonDocumentOptions documentOptions = new JsonDocumentOptions
        {
            CommentHandling = JsonCommentHandling.Skip,
            AllowTrailingCommas = true
        };

        public static JsonData ToObject(string json)
        {
            using (JsonDocument doc = JsonDocument.Parse(json, documentOptions))
            {
                return JsonData.FromElement(doc.RootElement);
            }
        }

        public static T ToObject<T>(string json)
        {
            return JsonSerializer.Deserialize<T>(json, options);
        }

        public static string ToJson(object obj)
        {
            return JsonSerializer.Serialize(obj, options);
        }
    }
}
