/*
 * Maps the fields of plain objects to and from byte telegrams by reflection: every instance field
 * with a ByteSerializer attribute is read from or written to its Position in the buffer.
 * FillFields and ToBytes handle the same set of field types, and they recurse into arrays and into
 * any other field type as a nested object whose positions count from the nested start.
 * CreateAndFill is FillFields on a freshly constructed object. Multi-byte numbers go through
 * BitConverter and so use the machine's byte order, while strings and chars use ISO-8859-15.
 * FieldInfo prints the byte map of a type so that overlapping positions can be spotted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Reflection;

namespace Plugin_DOPS_300.DataTypes
{

    /// <summary>
    /// Set von Parametern an ein Feld, das bei der Übergabe von neuen Werten benachrichtigt
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    class StreamMemberAttribute : Attribute
    {
        /// <summary>
        /// Backing value of StreamMember, set by the constructor and replaceable through the
        /// property.
        /// </summary>
        private string _streamMember;
        public string StreamMember { get { return _streamMember; } set { _streamMember = value; } }
        public StreamMemberAttribute(string member)
        {
            this._streamMember = member;
        }
    }

    /// <summary>
    /// Every member is static and works only on the buffers and objects passed in, so calls need no
    /// particular order.
    /// </summary>
    public class ByteSerializerFactory
    {

        /// <summary>
        /// Bytes verarbeiten und Attributdaten an Feld übertragen
        /// </summary>
        /// <typeparam name="E">Typ der zu erzeugenden Klasse z.B. MessageEventRequest</typeparam>
        /// <param name="buffer">buffer</param>
        /// <returns>neues Objekt der Klasse E gefüllt mit werten von buffer</returns>
        public static E CreateAndFill<E>(byte[] buffer)
        {
            // Activator.CreateInstance needs a public parameterless constructor on E. That
            // constructor must also fill any array fields with element objects, because FillFields
            // reuses the existing array.
            Object ret = Activator.CreateInstance(typeof(E));
            FillFields(buffer, ret);
            return (E)ret;
        }

        /// <summary>
        /// gibt kommentierte Liste der Byteserializerposition zuück
        /// Hilfsfunktion um schnell zu sehen ob es Überschneidungswerte gibt
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static string FieldInfo(Type type)
        {
            Object toFill = Activator.CreateInstance(type);
            Dictionary<int, string> ret = new Dictionary<int, string>();

            // Public and non-public instance fields are scanned, so private backing fields with
            // the attribute are included. Reflection promises no field order, and that order
            // decides which label wins when offsets collide.
            foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                foreach (Object attr in field.GetCustomAttributes(true))
                {
                    if (attr is ByteSerializerAttribute)
                    {
                        ByteSerializerAttribute bser = (ByteSerializerAttribute)attr;
                        // Each numeric type claims as many consecutive offsets as its size: for an
                        // int at Position 4, offsets 4, 5, 6 and 7 each get "int-" plus the field
                        // name, and a later field at any of these offsets replaces the label.
                        if (field.FieldType == typeof(int))
                        {
                            SetOrAdd<int, string>(ret, bser.Position, "int-" + field.Name);
                            SetOrAdd<int, string>(ret, bser.Position + 1, "int-" + field.Name);
                            SetOrAdd<int, string>(ret, bser.Position + 2, "int-" + field.Name);
                            SetOrAdd<int, string>(ret, bser.Position + 3, "int-" + field.Name);
                        }
                        else if (field.FieldType == typeof(UInt32))
                        {
                            SetOrAdd<int, string>(ret, bser.Position, "uint-" + field.Name);
                            SetOrAdd<int, string>(ret, bser.Position + 1, "uint-" + field.Name);
                            SetOrAdd<int, string>(ret, bser.Position + 2, "uint-" + field.Name);
                            SetOrAdd<int, string>(ret, bser.Position + 3, "uint-" + field.Name);
                        }
                        else if (field.FieldType == typeof(Int16))
                        {
                            SetOrAdd<int, string>(ret, bser.Position, "short-" + field.Name);
                            SetOrAdd<int, string>(ret, bser.Position + 1, "short-" + field.Name);
                        }
                        else if (field.FieldType == typeof(UInt16))
                        {
                            SetOrAdd<int, string>(ret, bser.Position, "ushort-" + field.Name);
                            SetOrAdd<int, string>(ret, bser.Position + 1, "ushort-" + field.Name);
                        }
                        else if (field.FieldType == typeof(Byte))
                        {
                            SetOrAdd<int, string>(ret, bser.Position, "byte-" + field.Name);
                        }
                        else if (field.FieldType == typeof(float))
                        {
                            SetOrAdd<int, string>(ret, bser.Position, "float-" + field.Name);
                            SetOrAdd<int, string>(ret, bser.Position + 1, "float-" + field.Name);
                            SetOrAdd<int, string>(ret, bser.Position + 2, "float-" + field.Name);
                            SetOrAdd<int, string>(ret, bser.Position + 3, "float-" + field.Name);
                        }
                        else if (field.FieldType == typeof(double))
                        {
                            SetOrAdd<int, string>(ret, bser.Position, "double-" + field.Name);
                            SetOrAdd<int, string>(ret, bser.Position + 1, "double-" + field.Name);
                            SetOrAdd<int, string>(ret, bser.Position + 2, "double-" + field.Name);
                            SetOrAdd<int, string>(ret, bser.Position + 3, "double-" + field.Name);
                            SetOrAdd<int, string>(ret, bser.Position + 4, "double-" + field.Name);
                            SetOrAdd<int, string>(ret, bser.Position + 5, "double-" + field.Name);
                            SetOrAdd<int, string>(ret, bser.Position + 6, "double-" + field.Name);
                            SetOrAdd<int, string>(ret, bser.Position + 7, "double-" + field.Name);
                        }
                        else if (field.FieldType == typeof(bool))
                        {
                            // Bools append instead of overwriting, so flags packed into one byte
                            // show up together. With an int at 4 and a mask-1 bool at 5, offset 5
                            // reads the int label followed by "bool(1)-" and the bool's name.
                            if (ret.ContainsKey(bser.Position))
                            {
                                ret[bser.Position] = ret[bser.Position] + "bool(" + bser.Mask + ")-" + field.Name;
                            }
                            else
                            {
                                SetOrAdd(ret, bser.Position, "bool(" + bser.Mask + ")-" + field.Name);
                            }
                        }
                        else if (field.FieldType == typeof(string))
                        {
                            // A string claims Length offsets starting at its Position.
                            for (int i = 0; i < bser.Length; i++)
                            {
                                SetOrAdd<int, string>(ret, bser.Position + i, "string-" + field.Name);
                            }
                        }
                        else if (field.FieldType == typeof(char))
                        {
                            SetOrAdd<int, string>(ret, bser.Position, "char-" + field.Name);
                        }
                        else if (field.FieldType == typeof(long))
                        {
                            SetOrAdd<int, string>(ret, bser.Position, "long-" + field.Name);
                            SetOrAdd<int, string>(ret, bser.Position + 1, "long-" + field.Name);
                            SetOrAdd<int, string>(ret, bser.Position + 2, "long-" + field.Name);
                            SetOrAdd<int, string>(ret, bser.Position + 3, "long-" + field.Name);
                            SetOrAdd<int, string>(ret, bser.Position + 4, "long-" + field.Name);
                            SetOrAdd<int, string>(ret, bser.Position + 5, "long-" + field.Name);
                            SetOrAdd<int, string>(ret, bser.Position + 6, "long-" + field.Name);
                            SetOrAdd<int, string>(ret, bser.Position + 7, "long-" + field.Name);
                        }
                    }
                }
            }


            // Array fields and nested objects match no branch above, so they add no offsets to the
            // map.
            string str = "";
            foreach (KeyValuePair<int, string> value in (from x in ret orderby x.Key select x))
            {
                // Lines come out sorted by offset, with the offset padded to three digits, as in
                // "005 | byte-name", and each line ends in CRLF.
                str += value.Key.ToString("000") + " | " + value.Value + "\r\n";
            }
            return str;
        }

        /// <summary>
        /// Inserts the key or replaces its value, so the last call for an offset decides its label.
        /// </summary>
        private static void SetOrAdd<K, V>(Dictionary<K, V> info, K key, V value)
        {
            if (info.ContainsKey(key))
            {
                info[key] = value;
            }
            else
            {
                info.Add(key, value);
            }
        }

        /// <summary>
        /// Daten auswerten anhand Byteserializerattribut
        /// </summary>
        /// <param name="buffer">zum Überprüfen der Felder welcher mit ByteSerializer belegt</param>
        /// <param name="toFill">Zu füllendes Objekt</param>
        public static void FillFields(byte[] buffer, Object toFill)
        {
            // Each attributed field is decoded from buffer at its Position. A Position or Length
            // that runs past the end of buffer makes BitConverter, indexing or GetString throw, so
            // buffer must cover every field.
            foreach (FieldInfo field in toFill.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                foreach (Object attr in field.GetCustomAttributes(true))
                {
                    if (attr is ByteSerializerAttribute)
                    {
                        ByteSerializerAttribute bser = (ByteSerializerAttribute)attr;
                        Object value = null;
                        if (field.FieldType == typeof(Int32))
                        {
                            // BitConverter reads in the machine's byte order; on a little-endian
                            // machine, bytes 01 00 00 00 give 1.
                            value = (Int32)BitConverter.ToInt32(buffer, bser.Position);
                        }
                        else if (field.FieldType == typeof(UInt32))
                        {
                            value = BitConverter.ToUInt32(buffer, bser.Position);
                        }
                        else if (field.FieldType == typeof(Int16))
                        {
                            value = BitConverter.ToInt16(buffer, bser.Position);
                        }
                        else if (field.FieldType == typeof(UInt16))
                        {
                            value = BitConverter.ToUInt16(buffer, bser.Position);
                        }
                        else if (field.FieldType == typeof(byte))
                        {
                            value = buffer[bser.Position];
                        }
                        else if (field.FieldType == typeof(float))
                        {
                            value = BitConverter.ToSingle(buffer, bser.Position);
                        }
                        else if (field.FieldType == typeof(double))
                        {
                            value = BitConverter.ToDouble(buffer, bser.Position);
                        }
                        else if (field.FieldType == typeof(bool))
                        {
                            // The bool is true when any masked bit is set. Byte 0x05 with mask
                            // 0x04 gives 4, which is above 0, so the result is true; with mask
                            // 0x02 it gives 0, so the result is false.
                            int temp = buffer[bser.Position] & bser.Mask;
                            value = (temp > 0);
                        }
                        else if (field.FieldType == typeof(string))
                        {
                            Encoding enc = Encoding.GetEncoding("iso-8859-15");
                            // Exactly Length bytes are decoded and the text is then cut at the
                            // first NUL, so a field padded with zero bytes yields only the
                            // characters before the padding.
                            string temp = enc.GetString(buffer, bser.Position, bser.Length);
                            temp = new string(temp.TakeWhile(x => x != '\0').ToArray());
                            value = temp;
                        }
                        else if (field.FieldType == typeof(char))
                        {
                            Encoding enc = Encoding.GetEncoding("iso-8859-15");
                            // One byte is decoded and its first character is taken.
                            value = enc.GetString(buffer, bser.Position, 1).ToCharArray().First();
                        }
                        else if (field.FieldType == typeof(Int64))
                        {
                            value = BitConverter.ToInt64(buffer, bser.Position);
                        }
                        else if (field.FieldType.IsArray)
                        {
                            // The array already in the field is reused and its elements are filled
                            // in place. It must therefore hold at least one non-null element
                            // before the call, and its length sets how many elements are read.
                            Array arr = field.GetValue(toFill) as Array;
                            // The stride comes from serializing element 0. For an element with a
                            // UInt32 at 0 and bytes at 4 and 5, that gives 6 bytes, so element 3
                            // is read from Position + 18.
                            Int32 seglen = ToBytes(arr.GetValue(0)).Length;
                            int arrctr = 0;
                            // Each element gets a copy of buffer from its own start offset to the
                            // end, so positions inside the element count from zero.
                            for (; arrctr < arr.Length; arrctr++)
                            {
                                // Bytearray zurechtschneiden
                                FillFields((from n in buffer.Skip(bser.Position + arrctr * seglen) select n).ToArray(), arr.GetValue(arrctr));
                            }
                            // Writing the same array back leaves the field unchanged, because its
                            // elements were already updated.
                            value = arr;
                        }
                        else
                        {
                            // custom object
                            value = Activator.CreateInstance(field.FieldType);

                            // Any other field type is treated as a nested object. A new instance,
                            // which for a class needs a public parameterless constructor, replaces
                            // the field's value and is filled from the buffer tail starting at
                            // Position, so its own positions are relative to that point.
                            FillFields((from n in buffer.Skip(bser.Position) select n).ToArray(), value);
                        }
                        field.SetValue(toFill, value);
                    }
                }
            }
        }

        /// <summary>
        /// Erzeuge aus den Parameter und den Datenfeldern eine Sendebuffer
        /// </summary>
        /// <returns>Sendebuffer</returns>
        public static byte[] ToBytes(Object obj)
        {
            // The result starts empty and grows through SetRange as fields are written. Its length
            // ends up as the largest field end, and bytes that no field covers stay zero.
            byte[] ret = new byte[0];
            foreach (FieldInfo field in obj.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                foreach (Object attr in field.GetCustomAttributes(true))
                {
                    if (attr is ByteSerializerAttribute)
                    {
                        ByteSerializerAttribute bser = (ByteSerializerAttribute)attr;

                        Object value = field.GetValue(obj);

                        Byte[] toFill = new Byte[0];

                        if (field.FieldType == typeof(Int32))
                        {
                            toFill = BitConverter.GetBytes((Int32)value);
                        }
                        else if (field.FieldType == typeof(UInt32))
                        {
                            toFill = BitConverter.GetBytes((UInt32)value);
                        }
                        else if (field.FieldType == typeof(Int16))
                        {
                            toFill = BitConverter.GetBytes((Int16)value);
                        }
                        else if (field.FieldType == typeof(UInt16))
                        {
                            toFill = BitConverter.GetBytes((UInt16)value);
                        }
                        else if (field.FieldType == typeof(Byte))
                        {
                            toFill = new byte[1];
                            toFill[0] = (byte)value;
                        }
                        else if (field.FieldType == typeof(float))
                        {
                            toFill = BitConverter.GetBytes((float)value);
                        }
                        else if (field.FieldType == typeof(double))
                        {
                            toFill = BitConverter.GetBytes((Double)value);
                        }
                        else if (field.FieldType == typeof(bool))
                        {
                            // A bool reads back the byte already written at its Position, or 0
                            // past the current end, and only sets or clears its mask bits. A mask
                            // 0x04 set on 0x01 gives 0x05, so flags packed into one byte keep each
                            // other's bits. A multi-byte field written later at that offset
                            // replaces them.
                            toFill = GetRange(bser.Position, 1, ret);
                            if ((bool)value)
                            {
                                toFill[0] |= (Byte)bser.Mask;
                            }
                            else
                            {
                                toFill[0] &= (Byte)~bser.Mask;
                            }
                        }
                        else if (field.FieldType == typeof(string))
                        {
                            Encoding enc = Encoding.GetEncoding("iso-8859-15");
                            // A string always occupies exactly Length bytes: it is cut to Length
                            // characters and the rest stays zero, so 3 characters in a Length of 5
                            // give 3 encoded bytes and 2 zero bytes.
                            toFill = new byte[bser.Length];
                            enc.GetBytes((string)value, 0, ((string)value).Length > bser.Length ? bser.Length : ((string)value).Length, toFill, 0);
                        }
                        else if (field.FieldType == typeof(char))
                        {
                            Encoding enc = Encoding.GetEncoding("iso-8859-15");
                            toFill = new byte[1];
                            string s = new string((char)value, 1);
                            enc.GetBytes(s, 0, 1, toFill, 0);
                        }
                        else if (field.FieldType == typeof(Int64))
                        {
                            toFill = BitConverter.GetBytes((Int64)value);
                        }
                        else if (field.FieldType.IsArray)
                        {
                            // Elements are serialized back to back. FillFields reads them with the
                            // stride of element 0, so round trips line up only when all elements
                            // serialize to the same length.
                            Array arr = value as Array;
                            List<Byte> fill = new List<byte>();
                            for (int arrctr = 0; arrctr < arr.Length; arrctr++)
                            {
                                fill.AddRange(ToBytes(arr.GetValue(arrctr)));
                            }
                            toFill = fill.ToArray();
                        }
                        else
                        {
                            // custom object
                            toFill = ToBytes(value);
                        }
                        // SetRange may return a new, larger array, so ret must be reassigned.
                        ret = SetRange(bser.Position, toFill, ret);
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Copies cnt bytes starting at pos. Positions past the end of arr stay zero instead of
        /// throwing, which lets a bool be the first field written into its byte.
        /// </summary>
        private static byte[] GetRange(int pos, int cnt, byte[] arr)
        {
            byte[] ret = new byte[cnt];
            for (int i = 0; i < cnt && pos + i < arr.Length; i++)
            {
                ret[i] = arr[pos + i];
            }
            return ret;
        }

        /// <summary>
        /// Writes range into arr at pos and grows the array when needed. With arr of length 4, pos
        /// 6 and 2 bytes, a new 8-byte array gets the old 4 bytes, zeros at 4 and 5, and range at 6
        /// and 7. When the range fits, arr itself is changed and returned.
        /// </summary>
        private static byte[] SetRange(int pos, byte[] range, byte[] arr)
        {
            byte[] ret = arr;
            if (pos + range.Length > arr.Length)
            {
                ret = new byte[pos + range.Length];
                for (int i = 0; i < arr.Length; i++)
                {
                    ret[i] = arr[i];
                }
            }
            for (int i = 0; i < range.Length; i++)
            {
                ret[i + pos] = range[i];
            }
            return ret;
        }

    }
}
