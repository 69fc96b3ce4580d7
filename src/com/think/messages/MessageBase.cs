/*
 * Reads and writes message objects over a Thrift TProtocol by reflection rather than with code in
 * each message class. WriteAsync and ReadAsync both take the same ordered property list from
 * Fields, so a property's position sets its field id on both sides. TypeOf maps each CLR type to a
 * wire type. WriteValue and ReadValue follow that mapping recursively through lists, sets and
 * maps, and hand any other value to the nested object's own WriteAsync or ReadAsync. The only
 * shared state is the static per-type property cache, which is guarded by a lock.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Thrift.Protocol;
using Thrift.Protocol.Entities;
using Thrift.Protocol.Utilities;

namespace com.think.messages
{
    /*
     * Thrift binary reading and writing for every message: the public properties of the message class,
     * in declaration order, are its fields 1..n. A property that has an __isset flag is written only when set.
     */
    public abstract class MessageBase : TBase
    {
        /// <summary>
        /// Keyed by the concrete message type and filled lazily on first use. Entries are never
        /// removed, so the reflection and sort cost is paid once per type.
        /// </summary>
        private static readonly Dictionary<Type, PropertyInfo[]> fieldCache = new Dictionary<Type, PropertyInfo[]>();

        /// <summary>
        /// Returns the wire field list for a type. DeclaredOnly limits it to properties declared on
        /// the class itself, so inherited public properties never become fields. The whole lookup
        /// runs under the lock, so two threads cannot build the same entry at once.
        /// </summary>
        private static PropertyInfo[] Fields(Type type)
        {
            lock (fieldCache)
            {
                PropertyInfo[] fields;
                if (!fieldCache.TryGetValue(type, out fields))
                {
                    List<PropertyInfo> list = new List<PropertyInfo>();
                    foreach (PropertyInfo p in type.GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
                    {
                        // Skips read-only, write-only and indexer properties: writing needs the
                        // getter and reading needs the setter. __isset is a public field, not a
                        // property, so it never gets a field id.
                        if (p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0)
                        {
                            list.Add(p);
                        }
                    }
                    // GetProperties returns properties in no set order, so they are sorted by
                    // metadata token to follow declaration order. Inserting or reordering a
                    // property shifts the ids of every later one. For example, a property added
                    // before IsPoint in FightSeatResponse would move IsPoint from id 2 to id 3.
                    list.Sort(delegate(PropertyInfo a, PropertyInfo b) { return a.MetadataToken.CompareTo(b.MetadataToken); });
                    fields = list.ToArray();
                    fieldCache[type] = fields;
                }
                return fields;
            }
        }

        /// <summary>
        /// Decides whether a property is written. A class with no public __isset field treats every
        /// property as set. Otherwise the flag whose name matches the property, ignoring case,
        /// decides: RequiedVocation is governed by requiedVocation. A property with no matching
        /// flag counts as set.
        /// </summary>
        private bool IsSet(PropertyInfo p)
        {
            FieldInfo isset = GetType().GetField("__isset");
            if (isset == null)
            {
                return true;
            }
            // __isset is a struct, so GetValue returns a boxed copy. That is enough here because
            // the flags are only read.
            object flags = isset.GetValue(this);
            foreach (FieldInfo flag in isset.FieldType.GetFields())
            {
                if (string.Equals(flag.Name, p.Name, StringComparison.OrdinalIgnoreCase))
                {
                    return (bool)flag.GetValue(flags);
                }
            }
            return true;
        }

        /// <summary>
        /// Writes a struct named after the class, then each present field with id equal to its
        /// index plus one, then the stop marker.
        /// </summary>
        public async Task WriteAsync(TProtocol oprot, CancellationToken cancellationToken)
        {
            await oprot.WriteStructBeginAsync(new TStruct(GetType().Name), cancellationToken);
            PropertyInfo[] fields = Fields(GetType());
            for (int i = 0; i < fields.Length; i++)
            {
                object value = fields[i].GetValue(this);
                // Null references are left out, so an unassigned string, list or nested message
                // never reaches the wire. Value-type properties are never null and are dropped
                // only when their __isset flag is false. For example, a new MyFriendsResponse
                // writes no FansNum until FansNum is assigned.
                if (value == null || !IsSet(fields[i]))
                {
                    continue;
                }
                // The wire id is the 1-based position. In KingsFightResponse, Fight_propress sits
                // at index 2 and goes out as field 3.
                await oprot.WriteFieldBeginAsync(new TField(fields[i].Name, TypeOf(fields[i].PropertyType), (short)(i + 1)), cancellationToken);
                await WriteValue(oprot, fields[i].PropertyType, value, cancellationToken);
                await oprot.WriteFieldEndAsync(cancellationToken);
            }
            await oprot.WriteFieldStopAsync(cancellationToken);
            await oprot.WriteStructEndAsync(cancellationToken);
        }

        /// <summary>
        /// Reads field headers until the stop marker. Each field whose id and wire type match a
        /// property is assigned; any other field is skipped, so unknown ids and type mismatches do
        /// not fail the read. Properties with no incoming field keep their current values.
        /// </summary>
        public async Task ReadAsync(TProtocol iprot, CancellationToken cancellationToken)
        {
            // Tracks nested struct depth on the protocol. The finally block undoes the increment
            // even when a read throws, so the depth stays balanced for the next message on the
            // same protocol.
            iprot.IncrementRecursionDepth();
            try
            {
                PropertyInfo[] fields = Fields(GetType());
                await iprot.ReadStructBeginAsync(cancellationToken);
                while (true)
                {
                    TField field = await iprot.ReadFieldBeginAsync(cancellationToken);
                    if (field.Type == TType.Stop)
                    {
                        break;
                    }
                    int index = field.ID - 1;
                    // An id of 0 or below gives a negative index and is skipped. The type test
                    // compares the wire type with TypeOf of the property, so a field sent as I32
                    // into a byte property is skipped rather than converted.
                    if (index >= 0 && index < fields.Length && TypeOf(fields[index].PropertyType) == field.Type)
                    {
                        // SetValue goes through the property setter. For a property with an
                        // __isset flag, reading a value therefore sets the flag, and the value is
                        // written again if the object is sent on.
                        fields[index].SetValue(this, await ReadValue(iprot, fields[index].PropertyType, cancellationToken));
                    }
                    else
                    {
                        // Skipping consumes the whole value, including nested containers, so the
                        // stream stays aligned for the next field header.
                        await TProtocolUtil.SkipAsync(iprot, field.Type, cancellationToken);
                    }
                    await iprot.ReadFieldEndAsync(cancellationToken);
                }
                await iprot.ReadStructEndAsync(cancellationToken);
            }
            finally
            {
                iprot.DecrementRecursionDepth();
            }
        }

        /// <summary>
        /// The same mapping picks the header type when writing and the match test when reading, so
        /// a change here affects both sides. Types not listed, such as uint, ulong, char or
        /// decimal, fall through to Struct and must then be TBase instances.
        /// </summary>
        private static TType TypeOf(Type type)
        {
            if (type == typeof(bool)) return TType.Bool;
            if (type == typeof(byte) || type == typeof(sbyte)) return TType.Byte;
            if (type == typeof(short)) return TType.I16;
            // Enum values travel as their integer value.
            if (type == typeof(int) || type.IsEnum) return TType.I32;
            if (type == typeof(long)) return TType.I64;
            // A float is widened to a double on write and narrowed back on read.
            if (type == typeof(double) || type == typeof(float)) return TType.Double;
            // byte[] shares the String wire type; the declared CLR type chooses binary or text
            // calls.
            if (type == typeof(string) || type == typeof(byte[])) return TType.String;
            if (type.IsGenericType)
            {
                Type generic = type.GetGenericTypeDefinition();
                if (generic == typeof(List<>)) return TType.List;
                if (generic == typeof(Dictionary<,>)) return TType.Map;
                // Only these exact generic definitions count; an IList<T> or any other collection
                // type falls through to Struct.
                if (generic == typeof(HashSet<>) || generic == typeof(Thrift.Collections.THashSet<>)) return TType.Set;
            }
            return TType.Struct;
        }

        /// <summary>
        /// Writes one value by its declared type, not its runtime type, and recurses into container
        /// elements and map entries.
        /// </summary>
        private static async Task WriteValue(TProtocol oprot, Type type, object value, CancellationToken ct)
        {
            switch (TypeOf(type))
            {
                case TType.Bool: await oprot.WriteBoolAsync((bool)value, ct); break;
                // A byte is reinterpreted as sbyte for the wire: 200 is written as -56, and
                // ReadValue casts -56 back to byte 200, so every byte value round-trips.
                case TType.Byte: await oprot.WriteByteAsync(type == typeof(byte) ? (sbyte)(byte)value : (sbyte)value, ct); break;
                case TType.I16: await oprot.WriteI16Async((short)value, ct); break;
                // Convert.ToInt32 turns an enum into its integer value, and leaves an int as it
                // is.
                case TType.I32: await oprot.WriteI32Async(Convert.ToInt32(value), ct); break;
                case TType.I64: await oprot.WriteI64Async((long)value, ct); break;
                case TType.Double: await oprot.WriteDoubleAsync(Convert.ToDouble(value), ct); break;
                case TType.String:
                    if (type == typeof(byte[])) await oprot.WriteBinaryAsync((byte[])value, ct);
                    else await oprot.WriteStringAsync((string)value, ct);
                    break;
                case TType.List:
                case TType.Set:
                    {
                        Type element = type.GetGenericArguments()[0];
                        ICollection items = value as ICollection;
                        // List<T> implements the non-generic ICollection but HashSet<T> does not,
                        // so a set's count is read from its Count property by reflection.
                        int count = items != null ? items.Count : (int)type.GetProperty("Count").GetValue(value);
                        if (TypeOf(type) == TType.List) await oprot.WriteListBeginAsync(new TList(TypeOf(element), count), ct);
                        else await oprot.WriteSetBeginAsync(new TSet(TypeOf(element), count), ct);
                        foreach (object item in (IEnumerable)value)
                        {
                            await WriteValue(oprot, element, item, ct);
                        }
                        if (TypeOf(type) == TType.List) await oprot.WriteListEndAsync(ct);
                        else await oprot.WriteSetEndAsync(ct);
                        break;
                    }
                case TType.Map:
                    {
                        Type[] kv = type.GetGenericArguments();
                        IDictionary map = (IDictionary)value;
                        await oprot.WriteMapBeginAsync(new TMap(TypeOf(kv[0]), TypeOf(kv[1]), map.Count), ct);
                        // Entries are written in the dictionary's enumeration order.
                        foreach (DictionaryEntry entry in map)
                        {
                            await WriteValue(oprot, kv[0], entry.Key, ct);
                            await WriteValue(oprot, kv[1], entry.Value, ct);
                        }
                        await oprot.WriteMapEndAsync(ct);
                        break;
                    }
                // Any other value is a nested object written through its own WriteAsync; a
                // MessageBase value re-enters this same code.
                default: await ((TBase)value).WriteAsync(oprot, ct); break;
            }
        }

        /// <summary>
        /// Mirrors WriteValue, building a new object of the declared type from the wire.
        /// </summary>
        private static async Task<object> ReadValue(TProtocol iprot, Type type, CancellationToken ct)
        {
            switch (TypeOf(type))
            {
                case TType.Bool: return await iprot.ReadBoolAsync(ct);
                case TType.Byte:
                    {
                        sbyte b = await iprot.ReadByteAsync(ct);
                        // Returns a boxed byte for byte properties because SetValue needs the
                        // exact property type.
                        return type == typeof(byte) ? (object)(byte)b : b;
                    }
                case TType.I16: return await iprot.ReadI16Async(ct);
                case TType.I32:
                    {
                        int i = await iprot.ReadI32Async(ct);
                        // Enum.ToObject yields the enum type even for numbers no member names,
                        // e.g. 5 as a MiningFightResultType.
                        return type.IsEnum ? Enum.ToObject(type, i) : i;
                    }
                case TType.I64: return await iprot.ReadI64Async(ct);
                case TType.Double:
                    {
                        double d = await iprot.ReadDoubleAsync(ct);
                        // Narrowed to float so SetValue gets the property's own type; precision
                        // beyond float is lost.
                        return type == typeof(float) ? (object)(float)d : d;
                    }
                case TType.String:
                    if (type == typeof(byte[])) return await iprot.ReadBinaryAsync(ct);
                    return await iprot.ReadStringAsync(ct);
                case TType.List:
                case TType.Set:
                    {
                        Type element = type.GetGenericArguments()[0];
                        int count = TypeOf(type) == TType.List ? (await iprot.ReadListBeginAsync(ct)).Count : (await iprot.ReadSetBeginAsync(ct)).Count;
                        // The collection type needs a public parameterless constructor and a
                        // public Add method.
                        object items = Activator.CreateInstance(type);
                        MethodInfo add = type.GetMethod("Add");
                        for (int i = 0; i < count; i++)
                        {
                            add.Invoke(items, new object[] { await ReadValue(iprot, element, ct) });
                        }
                        if (TypeOf(type) == TType.List) await iprot.ReadListEndAsync(ct);
                        else await iprot.ReadSetEndAsync(ct);
                        return items;
                    }
                case TType.Map:
                    {
                        Type[] kv = type.GetGenericArguments();
                        TMap header = await iprot.ReadMapBeginAsync(ct);
                        IDictionary map = (IDictionary)Activator.CreateInstance(type);
                        for (int i = 0; i < header.Count; i++)
                        {
                            object key = await ReadValue(iprot, kv[0], ct);
                            // Assignment through the indexer means a duplicate key keeps the last
                            // value read instead of throwing.
                            map[key] = await ReadValue(iprot, kv[1], ct);
                        }
                        await iprot.ReadMapEndAsync(ct);
                        return map;
                    }
                default:
                    {
                        // Nested types need a public parameterless constructor, and each nested
                        // ReadAsync raises the recursion depth again.
                        TBase value = (TBase)Activator.CreateInstance(type);
                        await value.ReadAsync(iprot, ct);
                        return value;
                    }
            }
        }
    }
}
