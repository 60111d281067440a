/*
 * Maps between raw byte buffers and objects whose fields carry a ByteSerializerAttribute giving a
 * byte Position and, for booleans and strings, a Mask or Length. FillFields reads each tagged
 * field out of a buffer according to its type, and CreateAndFill runs it on a fresh instance.
 * ToBytes goes the other way: it grows an output array through SetRange and reads existing bytes
 * back through GetRange, so boolean flags can share one byte. FieldInfo renders a text table of
 * which field occupies each byte offset. Numbers go through BitConverter, so byte order follows
 * the machine, and text uses the single-byte ISO-8859-15 encoding.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Reflection;

namespace Plugin_DOPS_200.DataTypes {
    /// <summary>
    /// Attribute allowed on properties only, holding one string given at construction that can be
    /// read or replaced through StreamMember.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    class StreamMemberAttribute : Attribute {
        private string _streamMember;

        public string StreamMember { get => _streamMember; set => _streamMember = value; }

        public StreamMemberAttribute(string member) {
            _streamMember = member;
        }
    }

    public class ByteSerializerFactory {
        /// <summary>
        /// Activator needs a public parameterless constructor and throws without one. For a struct
        /// E, the boxed copy is what FillFields fills, and unboxing it returns the filled values.
        /// </summary>
        public static E CreateAndFill<E>(byte[] buffer) {
            var r2 = Activator.CreateInstance(typeof(E));
            ByteSerializerFactory.FillFields(buffer, r2);
            return (E)r2;
        }

        /// <summary>
        /// The last writer wins: an existing key is overwritten instead of letting Dictionary.Add
        /// throw on the duplicate.
        /// </summary>
        static void SetOrAdd<K, V>(Dictionary<K, V> info, K key, V value) {
            if (info.ContainsKey(key)) {
                info[key] = value;
            } else {
                info.Add(key, value);
            }
        }

        /// <summary>
        /// Builds a map from byte offset to a label such as int-name, marking every byte a tagged
        /// field covers. That is four bytes for int, uint and float, eight for long and double, two
        /// for short and ushort, one for byte and char, and Length bytes for string. Where fields
        /// overlap, the one visited later replaces the label.
        /// </summary>
        public static string FieldInfo(Type type) {
            Activator.CreateInstance(type);
            var info = new Dictionary<int, string>();
            foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)) {
                foreach (var attribute1 in field.GetCustomAttributes(true)) {
                    if (attribute1 is ByteSerializerAttribute) {
                        var attribute = (ByteSerializerAttribute)attribute1;
                        if (field.FieldType == typeof(int)) {
                            SetOrAdd(info, attribute.Position, "int-" + field.Name);
                            SetOrAdd(info, attribute.Position + 1, "int-" + field.Name);
                            SetOrAdd(info, attribute.Position + 2, "int-" + field.Name);
                            SetOrAdd(info, attribute.Position + 3, "int-" + field.Name);
                        } else if (field.FieldType == typeof(uint)) {
                            SetOrAdd(info, attribute.Position, "uint-" + field.Name);
                            SetOrAdd(info, attribute.Position + 1, "uint-" + field.Name);
                            SetOrAdd(info, attribute.Position + 2, "uint-" + field.Name);
                            SetOrAdd(info, attribute.Position + 3, "uint-" + field.Name);
                        } else if (field.FieldType == typeof(short)) {
                            SetOrAdd(info, attribute.Position, "short-" + field.Name);
                            SetOrAdd(info, attribute.Position + 1, "short-" + field.Name);
                        } else if (field.FieldType == typeof(ushort)) {
                            SetOrAdd(info, attribute.Position, "ushort-" + field.Name);
                            SetOrAdd(info, attribute.Position + 1, "ushort-" + field.Name);
                        } else if (field.FieldType == typeof(byte)) {
                            SetOrAdd(info, attribute.Position, "byte-" + field.Name);
                        } else if (field.FieldType == typeof(float)) {
                            SetOrAdd(info, attribute.Position, "float-" + field.Name);
                            SetOrAdd(info, attribute.Position + 1, "float-" + field.Name);
                            SetOrAdd(info, attribute.Position + 2, "float-" + field.Name);
                            SetOrAdd(info, attribute.Position + 3, "float-" + field.Name);
                        } else if (field.FieldType == typeof(double)) {
                            SetOrAdd(info, attribute.Position, "double-" + field.Name);
                            SetOrAdd(info, attribute.Position + 1, "double-" + field.Name);
                            SetOrAdd(info, attribute.Position + 2, "double-" + field.Name);
                            SetOrAdd(info, attribute.Position + 3, "double-" + field.Name);
                            SetOrAdd(info, attribute.Position + 4, "double-" + field.Name);
                            SetOrAdd(info, attribute.Position + 5, "double-" + field.Name);
                            SetOrAdd(info, attribute.Position + 6, "double-" + field.Name);
                            SetOrAdd(info, attribute.Position + 7, "double-" + field.Name);
                        } else if (field.FieldType == typeof(bool)) {
                            // Booleans share bytes through masks, so a bool appends its label to
                            // whatever already sits at that offset. For example, byte-status
                            // followed by a bool with mask 4 named ready gives
                            // byte-statusbool(4)-ready. A later non-bool at that offset still
                            // overwrites the combined text.
                            if (info.ContainsKey(attribute.Position)) {
                                info[attribute.Position] = info[attribute.Position] + "bool(" + attribute.Mask + ")-" + field.Name;
                            } else {
                                SetOrAdd(info, attribute.Position, "bool(" + attribute.Mask + ")-" + field.Name);
                            }
                        } else if (field.FieldType == typeof(string)) {
                            // Covers Length bytes starting at Position. A Length of zero or less
                            // marks nothing.
                            for (int i = 0; i < attribute.Length; i++) {
                                SetOrAdd(info, attribute.Position + i, "string-" + field.Name);
                            }
                        } else if (field.FieldType == typeof(char)) {
                            SetOrAdd(info, attribute.Position, "char-" + field.Name);
                        } else if (field.FieldType == typeof(long)) {
                            SetOrAdd(info, attribute.Position, "long-" + field.Name);
                            SetOrAdd(info, attribute.Position + 1, "long-" + field.Name);
                            SetOrAdd(info, attribute.Position + 2, "long-" + field.Name);
                            SetOrAdd(info, attribute.Position + 3, "long-" + field.Name);
                            SetOrAdd(info, attribute.Position + 4, "long-" + field.Name);
                            SetOrAdd(info, attribute.Position + 5, "long-" + field.Name);
                            SetOrAdd(info, attribute.Position + 6, "long-" + field.Name);
                            SetOrAdd(info, attribute.Position + 7, "long-" + field.Name);
                        }
                    }
                }
            }
            var retVal = "";
            // Lines come in ascending offset order, each like 005 | int-count ending in CRLF. The
            // offset is zero-padded to three digits, and offsets above 999 simply print wider.
            foreach (var field in info.OrderBy(x => x.Key)) {
                retVal += field.Key.ToString("000") + " | " + field.Value + "\r\n";
            }
            return retVal;
        }

        /// <summary>
        /// Sets every field of toFill that has a ByteSerializerAttribute, private fields included,
        /// reading at the attribute's Position in buffer. A field with several such attributes is
        /// set once per attribute, and the last one wins. A Position past the end of buffer makes
        /// BitConverter or the indexer throw, and fields set before that keep their new values.
        /// </summary>
        public static void FillFields(byte[] buffer, object toFill) {
            foreach (var field in toFill.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)) {
                foreach (var attribute1 in field.GetCustomAttributes(true)) {
                    if (attribute1 is ByteSerializerAttribute) {
                        var attribute = (ByteSerializerAttribute)attribute1;
                        var val = (object)null;
                        if (field.FieldType == typeof(int)) {
                            val = BitConverter.ToInt32(buffer, attribute.Position);
                        } else if (field.FieldType == typeof(uint)) {
                            val = BitConverter.ToUInt32(buffer, attribute.Position);
                        } else if (field.FieldType == typeof(short)) {
                            val = BitConverter.ToInt16(buffer, attribute.Position);
                        } else if (field.FieldType == typeof(ushort)) {
                            val = BitConverter.ToUInt16(buffer, attribute.Position);
                        } else if (field.FieldType == typeof(byte)) {
                            val = buffer[attribute.Position];
                        } else if (field.FieldType == typeof(float)) {
                            val = BitConverter.ToSingle(buffer, attribute.Position);
                        } else if (field.FieldType == typeof(double)) {
                            val = BitConverter.ToDouble(buffer, attribute.Position);
                        } else if (field.FieldType == typeof(bool)) {
                            // True when any masked bit is set. Mask 0x04 on byte 0x06 gives 0x04,
                            // so true; on 0x03 it gives 0, so false.
                            var intVal = buffer[attribute.Position] & attribute.Mask;
                            val = intVal > 0;
                        } else if (field.FieldType == typeof(string)) {
                            // Each byte maps to one character in this encoding, so Length bytes
                            // decode to Length characters.
                            var enc = Encoding.GetEncoding("iso-8859-15");
                            var str = enc.GetString(buffer, attribute.Position, attribute.Length);
                            // The fixed-width text is cut at the first NUL, which drops zero
                            // padding. With no NUL present, all Length characters are kept.
                            var str2 = new string(str.TakeWhile(x => x != '\0').ToArray());
                            val = str2;
                        } else if (field.FieldType == typeof(char)) {
                            var enc = Encoding.GetEncoding("iso-8859-15");
                            var str = enc.GetString(buffer, attribute.Position, 1);
                            // Exactly one byte is decoded, so there is always one character to
                            // take.
                            val = str.ToCharArray().First();
                        } else if (field.FieldType == typeof(long)) {
                            val = BitConverter.ToInt64(buffer, attribute.Position);
                        }
                        field.SetValue(toFill, val);
                    }
                }
            }
        }

        /// <summary>
        /// Places each tagged field's bytes at its Position in an array that starts empty and grows
        /// only as far as the furthest byte written, leaving gaps as zero. Fields are written in
        /// reflection order, so a field written later overwrites any overlapping bytes of an
        /// earlier one.
        /// </summary>
        public static byte[] ToBytes(object obj) {
            byte[] ret = new byte[0];

            foreach (var field in obj.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)) {
                foreach (var attribute1 in field.GetCustomAttributes(true)) {
                    if (attribute1 is ByteSerializerAttribute) {
                        var attribute = (ByteSerializerAttribute)attribute1;
                        var val = field.GetValue(obj);
                        var loc = new byte[0];
                        if (field.FieldType == typeof(int)) {
                            loc = BitConverter.GetBytes((int)val);
                        } else if (field.FieldType == typeof(uint)) {
                            loc = BitConverter.GetBytes((uint)val);
                        } else if (field.FieldType == typeof(short)) {
                            loc = BitConverter.GetBytes((short)val);
                        } else if (field.FieldType == typeof(ushort)) {
                            loc = BitConverter.GetBytes((ushort)val);
                        } else if (field.FieldType == typeof(byte)) {
                            loc = new byte[1];
                            loc[0] = (byte)val;
                        } else if (field.FieldType == typeof(float)) {
                            loc = BitConverter.GetBytes((float)val);
                        } else if (field.FieldType == typeof(double)) {
                            loc = BitConverter.GetBytes((double)val);
                        } else if (field.FieldType == typeof(bool)) {
                            // The bool is merged into the byte already written at its Position
                            // rather than replacing it, so flags sharing a byte keep each other's
                            // bits. GetRange yields 0 when that byte does not exist yet.
                            loc = GetRange(attribute.Position, 1, ret);
                            if ((bool)val) {
                                loc[0] |= attribute.Mask;
                            } else {
                                // Clearing removes only the masked bits: mask 0x04 on 0x07 leaves
                                // 0x03.
                                loc[0] &= (byte)(~attribute.Mask);
                            }
                        } else if (field.FieldType == typeof(string)) {
                            var enc = Encoding.GetEncoding("iso-8859-15");
                            // A string always takes exactly Length bytes. Shorter text stays
                            // zero-padded, which FillFields strips again at the first NUL, and
                            // longer text is cut to Length characters.
                            loc = new byte[attribute.Length];
                            enc.GetBytes((string)val, 0, ((string)val).Length > attribute.Length ? attribute.Length : ((string)val).Length, loc, 0);
                        } else if (field.FieldType == typeof(char)) {
                            var enc = Encoding.GetEncoding("iso-8859-15");
                            loc = new byte[1];
                            var x = new string((char)val, 1);
                            enc.GetBytes(x, 0, 1, loc, 0);
                        } else if (field.FieldType == typeof(long)) {
                            loc = BitConverter.GetBytes((long)val);
                        }
                        // SetRange may return a new, longer array, so ret has to be reassigned. A
                        // type with no branch leaves loc empty, which still extends ret up to
                        // Position without writing any bytes.
                        ret = SetRange(attribute.Position, loc, ret);
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Copies cnt bytes starting at pos and stops at the end of arr, leaving the rest zero. For
        /// example, pos 5 and cnt 2 on a 6-byte array yield arr[5] then 0.
        /// </summary>
        private static byte[] GetRange(int pos, int cnt, byte[] arr) {
            byte[] ret = new byte[cnt];
            for (int i = 0; i < cnt && pos + i < arr.Length; i++) {
                ret[i] = arr[pos + i];
            }
            return ret;
        }

        /// <summary>
        /// When range fits, arr itself is changed and returned. Otherwise a new array exactly pos +
        /// range.Length long is made, with arr copied to its start. For example, writing 2 bytes at
        /// pos 6 into a 4-byte array gives 8 bytes, with indexes 4 and 5 left zero.
        /// </summary>
        private static byte[] SetRange(int pos, byte[] range, byte[] arr) {
            byte[] ret = arr;
            if (pos + range.Length > arr.Length) {
                ret = new byte[pos + range.Length];
                for (int i = 0; i < arr.Length; i++) {
                    ret[i] = arr[i];
                }
            }
            for (int i = 0; i < range.Length; i++) {
                ret[i + pos] = range[i];
            }
            return ret;
        }
    }
}
