/*
 * Writes an object to a BinaryWriter as a type-name-prefixed stream and rebuilds it from a
 * BinaryReader. Serialize writes the type's full name first. For a type that has
 * SerializableAttribute and is not simple, it then recurses into each public field marked
 * MustSerialized; any other value is written directly by SerializeSimpleData. Deserialize reads
 * the name and resolves it, first in the executing assembly and then through Type.GetType for
 * simple types. It then either reads a leaf value, using a sample instance to pick the reader, or
 * creates the object and fills its marked fields. Both sides rely on GetFields listing fields in
 * the same order and on the type names being resolvable when reading.
 */
using System;
using System.IO;
using System.Reflection;

namespace General
{
    public class BinaryFormatter
    {
        /// <summary>
        /// Returns true as soon as any attribute on the type is a SerializableAttribute; this
        /// decides whether Serialize and Deserialize expand the type field by field.
        /// </summary>
        private static bool IsSerializable(Type type)
        {
            Attribute[] attributes = Attribute.GetCustomAttributes(type);
            foreach (Attribute attr in attributes)
            {
                if (attr is SerializableAttribute)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Fields opt in with MustSerializedAttribute; unmarked fields are skipped both when
        /// writing and when reading, so they keep their constructor values after Deserialize.
        /// </summary>
        private static bool MustSerialized(FieldInfo fi)
        {
            Attribute[] attributes = Attribute.GetCustomAttributes(fi);
            foreach (Attribute attr in attributes)
            {
                if (attr is MustSerializedAttribute)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The branch order must match DeSerializeSimpleData. Arrays get an Int32 element count
        /// before their contents, so the reader knows how much to take. Strings rely on
        /// BinaryWriter's own length prefix. A type not listed here, such as decimal, throws.
        /// </summary>
        private static void SerializeSimpleData(BinaryWriter bw, object o)
        {
            if (o is bool) { bw.Write((bool)o); return; }
            if (o is byte) { bw.Write((byte)o); return; }
            if (o is byte[])
            {
                bw.Write(((byte[])o).Length);
                bw.Write((byte[])o);
                return;
            }
            if (o is char) { bw.Write((char)o); return; }
            if (o is char[])
            {
                bw.Write(((char[])o).Length);
                bw.Write((char[])o);
                return;
            }
            if (o is double) { bw.Write((double)o); return; }
            if (o is float) { bw.Write((float)o); return; }
            if (o is int) { bw.Write((int)o); return; }
            if (o is long) { bw.Write((long)o); return; }
            if (o is sbyte) { bw.Write((sbyte)o); return; }
            if (o is short) { bw.Write((short)o); return; }
            if (o is string) { bw.Write((string)o); return; }
            if (o is uint) { bw.Write((uint)o); return; }
            if (o is ulong) { bw.Write((ulong)o); return; }
            if (o is ushort) { bw.Write((ushort)o); return; }
            throw new ApplicationException(MelbeDor.PLC_Language.Err_InvalidType_serialization);
        }

        /// <summary>
        /// Reads the Int32 element count and rejects it before any allocation. A negative count
        /// fails, and so does, on a seekable stream, a count larger than the bytes left: a count of
        /// 100 with 40 bytes remaining throws EndOfStreamException.
        /// </summary>
        private static int ReadLength(BinaryReader br)
        {
            int len = br.ReadInt32();
            Stream s = br.BaseStream;
            if (len < 0 || (s.CanSeek && len > s.Length - s.Position))
            {
                throw new EndOfStreamException();
            }
            return len;
        }

        /// <summary>
        /// Only the runtime type of obj matters; its value is ignored and a fresh value is read
        /// with the matching BinaryReader method.
        /// </summary>
        private static object DeSerializeSimpleData(BinaryReader br, object obj)
        {
            if (obj is bool) return br.ReadBoolean();
            if (obj is byte) return br.ReadByte();
            if (obj is byte[])
            {
                int len = ReadLength(br);
                return br.ReadBytes(len);
            }
            if (obj is char) return br.ReadChar();
            if (obj is char[])
            {
                int len = ReadLength(br);
                return br.ReadChars(len);
            }
            if (obj is double) return br.ReadDouble();
            if (obj is float) return br.ReadSingle();
            if (obj is int) return br.ReadInt32();
            if (obj is long) return br.ReadInt64();
            if (obj is sbyte) return br.ReadSByte();
            if (obj is short) return br.ReadInt16();
            if (obj is string) return br.ReadString();
            if (obj is uint) return br.ReadUInt32();
            if (obj is ulong) return br.ReadUInt64();
            if (obj is ushort) return br.ReadUInt16();
            throw new ApplicationException(MelbeDor.PLC_Language.Err_InvalidType_deserialization);
        }

        /// <summary>
        /// Primitive types, string, byte[] and char[] are leaf values: they are written by
        /// SerializeSimpleData and are never expanded into fields.
        /// </summary>
        private static bool IsSimpleType(Type type)
        {
            return type.IsPrimitive || type == typeof(string) || type == typeof(byte[]) || type == typeof(char[]);
        }

        public static void Serialize(BinaryWriter bw, object graph)
        {
            // A null, such as an unset string field, is written as an empty type name.
            if (graph == null) { bw.Write(""); return; }
            Type type = graph.GetType();
            // The name comes before the value, so an int 5 is stored as the string "System.Int32"
            // followed by its four bytes.
            bw.Write(type.FullName);
            // A non-serializable class falls through to SerializeSimpleData, which throws unless
            // the class is one of the simple types.
            if (IsSerializable(type) && !IsSimpleType(type))
            {
                FieldInfo[] fields = type.GetFields();
                foreach (FieldInfo fi in fields)
                {
                    if (MustSerialized(fi))
                    {
                        // Each field value is written recursively with its own type name, so a
                        // null field becomes an empty name and nested objects nest in the stream.
                        Serialize(bw, fi.GetValue(graph));
                    }
                }
                return;
            }
            SerializeSimpleData(bw, graph);
        }

        public static object Deserialize(BinaryReader br)
        {
            Assembly asm = Assembly.GetExecutingAssembly();
            string typeName = br.ReadString();
            // An empty name is the null marker written by Serialize.
            if (typeName == "") return null;
            Type type = asm.GetType(typeName, false);
            if (type == null)
            {
                // Names outside this assembly, such as "System.Int32" or "System.String", are
                // resolved here, but only simple types are accepted.
                Type simple = Type.GetType(typeName, false);
                if (simple != null && IsSimpleType(simple))
                {
                    // The sample exists only to pick the reader: string.Empty because string has
                    // no parameterless constructor, a zero-length array for byte[] or char[], and
                    // the default value (for example 0 for int) otherwise.
                    object sample = simple == typeof(string) ? (object)string.Empty
                        : simple.IsArray ? Array.CreateInstance(simple.GetElementType(), 0)
                        : Activator.CreateInstance(simple);
                    return DeSerializeSimpleData(br, sample);
                }
            }
            // Unknown names and types without SerializableAttribute are rejected before any
            // instance is created.
            if (type == null || !IsSerializable(type))
            {
                throw new ApplicationException(MelbeDor.PLC_Language.Err_InvalidType_deserialization);
            }
            // The type needs a public parameterless constructor for Activator.CreateInstance to
            // succeed.
            object obj = Activator.CreateInstance(type);
            FieldInfo[] fields = type.GetFields();
            foreach (FieldInfo fi in fields)
            {
                if (MustSerialized(fi))
                {
                    // Fields are read in the order they were written; each value carries its own
                    // type name, so a value that does not fit the field's type fails in SetValue.
                    fi.SetValue(obj, Deserialize(br));
                }
            }
            return obj;
        }

        public BinaryFormatter()
        {
        }
    }
}
