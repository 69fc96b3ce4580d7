// Replaces the LitJson library's JsonData, on System.Text.Json.
using System;
using System.Collections.Generic;
using System.Text.Json;

namespace LitJson
{
    /// <summary>
    /// A parsed JSON value: an object, an array or a scalar (string, int, long, double, bool).
    /// A JSON null is a null JsonData.
    /// </summary>
    public class JsonData
    {
        private List<JsonData> list;
        private Dictionary<string, JsonData> map;
        private object value;

        internal static JsonData FromElement(JsonElement e)
        {
            JsonData data = new JsonData();
            switch (e.ValueKind)
            {
                case JsonValueKind.Object:
                    data.map = new Dictionary<string, JsonData>();
                    foreach (JsonProperty p in e.EnumerateObject())
                    {
                        data.map[p.Name] = FromElement(p.Value);
                    }
                    break;
                case JsonValueKind.Array:
                    data.list = new List<JsonData>();
                    foreach (JsonElement item in e.EnumerateArray())
                    {
                        data.list.Add(FromElement(item));
                    }
                    break;
                case JsonValueKind.String:
                    data.value = e.GetString();
                    break;
                case JsonValueKind.Number:
                    int i;
                    long l;
                    if (e.TryGetInt32(out i))
                    {
                        data.value = i;
                    }
                    else if (e.TryGetInt64(out l))
                    {
                        data.value = l;
                    }
                    else
                    {
                        data.value = e.GetDouble();
                    }
                    break;
                case JsonValueKind.True:
                    data.value = true;
                    break;
                case JsonValueKind.False:
                    data.value = false;
                    break;
                default:
                    return null;
            }
            return data;
        }

        public JsonData this[string name]
        {
            get
            {
                if (map == null)
                {
                    throw new InvalidOperationException("JsonData is not an object");
                }
                return map[name];
            }
        }

        public JsonData this[int index]
        {
            get
            {
                // Asking an object for a position throws in this stub, while LitJson's JsonData
                // returns the value of the property at that position.
                if (list == null)
                {
                    throw new InvalidOperationException("JsonData is not an array");
                }
                return list[index];
            }
        }

        public int Count
        {
            get
            {
                if (list != null)
                {
                    return list.Count;
                }
                if (map != null)
                {
                    return map.Count;
                }
                throw new InvalidOperationException("JsonData is not a collection");
            }
        }

        public void Clear()
        {
            if (list != null)
            {
                list.Clear();
            }
            else if (map != null)
            {
                map.Clear();
            }
            else
            {
                throw new InvalidOperationException("JsonData is not a collection");
            }
        }

        public override string ToString()
        {
            if (list != null)
            {
                return "JsonData array";
            }
            if (map != null)
            {
                return "JsonData object";
            }
            return value.ToString();
        }

        public static explicit operator string(JsonData data)
        {
            // A null JsonData, or an array or object, casts to null in this stub; LitJson throws
            // for both.
            if (data == null)
            {
                return null;
            }
            return (string)data.value;
        }

        public static explicit operator int(JsonData data)
        {
            // An array or object fails here with a NullReferenceException from unboxing null,
            // where LitJson throws InvalidCastException.
            return (int)data.value;
        }
    }
}
