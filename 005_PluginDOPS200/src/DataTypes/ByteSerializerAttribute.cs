/*
 * Marks a field with a byte position and, optionally, a length or a bit mask, kept as plain
 * read/write values for code that reads the attribute.
 */
using System;

namespace Plugin_DOPS_300.DataTypes
{
    /// <summary>
    /// Only fields may carry it, and at most once each.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = false)]
    public class ByteSerializerAttribute : Attribute
    {
        /// <summary>
        /// Every constructor overwrites this -1 default.
        /// </summary>
        private int position = -1;
        private int len;
        private byte mask;
        #region Constructors

        /// <summary>
        /// Creates the attribute for the given position.
        /// </summary>
        public ByteSerializerAttribute(int position)
        {
            this.position = position;
        }

        public ByteSerializerAttribute(int position, int length)
        {
            this.position = position;
            this.len = length;
        }

        /// <summary>
        /// Length stays 0 here, as mask does in the length constructor, so construction gives a
        /// length or a mask but not both.
        /// </summary>
        public ByteSerializerAttribute(int position, byte mask)
        {
            this.position = position;
            this.mask = mask;
        }


        #endregion

        #region internal member

        public int Position
        {
            get { return position; }
            set { position = value; }
        }

        public int Length
        {
            get { return len; }
            set { len = value; }
        }

        public byte Mask
        {
            get { return mask; }
            set { mask = value; }
        }

        #endregion

    }
}
