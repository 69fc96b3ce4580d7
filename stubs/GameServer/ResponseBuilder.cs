// Stands in for the game's server: fills each answer from the request, what clients sent before, sample.json ("Class",
// or "Class value" for a request of that Type, "Class server N" on the server the client entered last), then defaults.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.Json;
using Thrift.Protocol;

public class ResponseBuilder
{
    // "Class.Field OtherName": a field that takes the value sent under another name
    private static readonly string[] ALIASES =
    {
        "PlayerInfoResponse.Name NickName", "PlayerInfoResponse.UserName NickName", "PlayerInfoResponse.Icon HeadIcon", "PlayerFightResponse.AttackerName NickName",
        "AccountResponse.RespType ReqType", "UpdateGeneralAttributeResponse.Attribute_value Site", "EquipmentWashResponse.ResType ReqType",
        "PersonsDungeonUpdateNumberResponse.Dungeon_instance_id Instance_id", "PersonsDungeonDeleteResponse.Dungeon_instance_id Instance_id"
    };

    private const int MAX_DEPTH = 6;
    private static readonly List<string> SERVER = new List<string> { "Server_id" };

    private readonly Dictionary<string, object> remembered = new Dictionary<string, object>();
    private readonly Dictionary<string, object> own = new Dictionary<string, object>();
    private readonly JsonElement sample;

    public ResponseBuilder(string samplePath, string host, int port)
    {
        sample = JsonDocument.Parse(File.ReadAllText(samplePath)).RootElement;
        own["Remote_host"] = host;
        own["Remote_port"] = port;
    }

    // Keeps the request's plain values that say something (not 0, "", "0" or false) for later answers.
    public void Remember(TBase request)
    {
        lock (remembered)
        {
            foreach (PropertyInfo p in Fields(request.GetType()))
            {
                object value = p.GetValue(request);
                if (IsPlain(p.PropertyType) && !IsBlank(value))
                {
                    remembered[p.Name] = value;
                }
            }
        }
    }

    public TBase Build(Type type, TBase request)
    {
        return Build(type, request, null, 0);
    }

    // request is null for a struct given in the sample data (a list item): it takes no echoed or remembered values.
    private TBase Build(Type type, TBase request, JsonElement? given, int depth)
    {
        TBase message = (TBase)Activator.CreateInstance(type);
        JsonElement classSample;
        bool hasClassSample = sample.TryGetProperty(type.Name + " " + Selector(request), out classSample)
            || sample.TryGetProperty(type.Name + " server " + FromMemory(SERVER, typeof(int)), out classSample) || sample.TryGetProperty(type.Name, out classSample);
        FieldInfo isset = type.GetField("__isset");
        foreach (PropertyInfo p in Fields(type))
        {
            Type target = p.PropertyType;
            object value = own.ContainsKey(p.Name) ? ChangeTo(own[p.Name], target) : null;
            List<string> names = Names(type, p.Name);
            JsonElement json;
            if (value == null && request != null)
            {
                value = FromRequest(request, names, target);
                if (value == null)
                {
                    value = FromMemory(names, target);
                }
                else if (IsBlank(value) && hasClassSample && classSample.TryGetProperty(p.Name, out json))
                {
                    value = null; // a blank request value yields to the class's own sample
                }
            }
            if (value == null && given.HasValue && given.Value.TryGetProperty(p.Name, out json))
            {
                value = FromJson(json, target, depth);
            }
            if (value == null && hasClassSample && classSample.TryGetProperty(p.Name, out json))
            {
                if (json.ValueKind == JsonValueKind.Null)
                {
                    continue; // the sample says this answer leaves the field out
                }
                value = FromJson(json, target, depth);
            }
            if (value == null && isset != null && isset.FieldType.GetField(p.Name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase) != null)
            {
                continue; // an optional field with nothing to say stays unset
            }
            if (value == null)
            {
                value = Default(target, request, depth);
            }
            if (value != null)
            {
                p.SetValue(message, value);
            }
        }
        return message;
    }

    // the request's Type (or ReqType, CollectType), by which sample.json may give "Class value" apart from "Class"
    private static object Selector(TBase request)
    {
        foreach (string name in new string[] { "Type", "ReqType", "CollectType" })
        {
            if (request != null && request.GetType().GetProperty(name) != null)
            {
                return request.GetType().GetProperty(name).GetValue(request);
            }
        }
        return null;
    }

    private static List<string> Names(Type type, string field)
    {
        // a field with another name takes only that one: a player's UserName is the role's NickName, never the
        // account's UserName sent at login
        List<string> names = new List<string>();
        foreach (string alias in ALIASES)
        {
            string[] pair = alias.Split(' ');
            if (pair[0] == type.Name + "." + field)
            {
                names.Add(pair[1]);
            }
        }
        if (names.Count == 0)
        {
            names.Add(field);
        }
        return names;
    }

    private static object FromRequest(TBase request, List<string> names, Type target)
    {
        foreach (string name in names)
        {
            foreach (PropertyInfo p in Fields(request.GetType()))
            {
                if (string.Equals(p.Name, name, StringComparison.OrdinalIgnoreCase))
                {
                    object value = ChangeTo(p.GetValue(request), target);
                    if (value != null)
                    {
                        return value;
                    }
                }
            }
        }
        return null;
    }

    private object FromMemory(List<string> names, Type target)
    {
        lock (remembered)
        {
            foreach (string name in names)
            {
                object value;
                if (remembered.TryGetValue(name, out value) && ChangeTo(value, target) != null)
                {
                    return ChangeTo(value, target);
                }
            }
        }
        return null;
    }

    private object FromJson(JsonElement json, Type target, int depth)
    {
        if (json.ValueKind == JsonValueKind.Null)
        {
            return null;
        }
        if (json.ValueKind == JsonValueKind.Array && target.IsGenericType && target.GetGenericTypeDefinition() == typeof(List<>))
        {
            Type element = target.GetGenericArguments()[0];
            IList list = (IList)Activator.CreateInstance(target);
            foreach (JsonElement item in json.EnumerateArray())
            {
                object value = FromJson(item, element, depth + 1);
                if (value != null)
                {
                    list.Add(value);
                }
            }
            return list;
        }
        if (json.ValueKind == JsonValueKind.Object && target.IsGenericType && target.GetGenericTypeDefinition() == typeof(Dictionary<,>))
        {
            Type[] types = target.GetGenericArguments();
            IDictionary map = (IDictionary)Activator.CreateInstance(target);
            foreach (JsonProperty item in json.EnumerateObject())
            {
                object value = FromJson(item.Value, types[1], depth + 1);
                if (value != null)
                {
                    map[ChangeTo(item.Name, types[0])] = value;
                }
            }
            return map;
        }
        if (json.ValueKind == JsonValueKind.Object && typeof(TBase).IsAssignableFrom(target))
        {
            return depth < MAX_DEPTH ? Build(target, null, json, depth + 1) : null;
        }
        if (json.ValueKind == JsonValueKind.True || json.ValueKind == JsonValueKind.False)
        {
            return ChangeTo(json.GetBoolean(), target);
        }
        if (json.ValueKind == JsonValueKind.Number)
        {
            return ChangeTo(json.GetDecimal(), target);
        }
        if (json.ValueKind == JsonValueKind.String)
        {
            return ChangeTo(json.GetString(), target);
        }
        return null;
    }

    private object Default(Type type, TBase request, int depth)
    {
        if (type == typeof(string))
        {
            return "";
        }
        if (type == typeof(byte[]))
        {
            return new byte[0];
        }
        if (typeof(TBase).IsAssignableFrom(type))
        {
            return depth < MAX_DEPTH ? Build(type, request, null, depth + 1) : null;
        }
        if (type.IsValueType || type.GetConstructor(Type.EmptyTypes) != null)
        {
            return Activator.CreateInstance(type);
        }
        return null;
    }

    // The value as the target type, or null when it does not convert.
    private static object ChangeTo(object value, Type target)
    {
        if (value == null || target.IsInstanceOfType(value))
        {
            return value;
        }
        if (!IsPlain(value.GetType()) && !(value is decimal))
        {
            return null;
        }
        try
        {
            if (target == typeof(string))
            {
                return Convert.ToString(value);
            }
            if (target.IsEnum)
            {
                return Enum.ToObject(target, Convert.ToInt64(value));
            }
            if (IsPlain(target))
            {
                return Convert.ChangeType(value, target);
            }
        }
        catch (Exception)
        {
        }
        return null;
    }

    private static bool IsPlain(Type type)
    {
        return type.IsPrimitive || type.IsEnum || type == typeof(string);
    }

    private static bool IsBlank(object value)
    {
        if (value == null)
        {
            return true;
        }
        if (value is string)
        {
            string text = (string)value;
            return text.Length == 0 || text == "0";
        }
        if (value is bool)
        {
            return !(bool)value;
        }
        return Convert.ToDouble(value) == 0;
    }

    private static List<PropertyInfo> Fields(Type type)
    {
        List<PropertyInfo> fields = new List<PropertyInfo>();
        foreach (PropertyInfo p in type.GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
        {
            if (p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0)
            {
                fields.Add(p);
            }
        }
        return fields;
    }
}
