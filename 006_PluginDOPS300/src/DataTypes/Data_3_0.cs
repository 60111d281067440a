using System;
using System.Reflection;
using System.Xml.Serialization;

namespace Plugin_DOPS_300.DataTypes
{
    /// <summary>
    /// Base of every data block exchanged with the module (firmware 3 and later). A block knows its
    /// length on the line, builds its bytes (with the CRC at the end) and fills itself from the
    /// bytes received. CmdResult and the two error codes tell how the exchange that produced the
    /// block ended; they are not part of the block and are not written to files.
    /// </summary>
    public abstract class Data_3_0 : Packet_3_0
    {
        private int _cmdResult;
        private byte _m6ErrorCode;
        private byte _m6ErrorSubCode;
        private int _cmdID;

        /// <summary>
        /// Number of bytes of the block on the line.
        /// </summary>
        public abstract int GetLength();

        protected abstract void FromBytes(byte[] buffer);

        /// <summary>
        /// Fills the block from the bytes received (the CRC has been checked by the caller).
        /// </summary>
        public void ParseBytes(byte[] buffer)
        {
            FromBytes(buffer);
        }

        /// <summary>
        /// True when the values are usable; blocks with rules override this and throw or repair.
        /// </summary>
        public virtual bool CheckValidity()
        {
            return true;
        }

        /// <summary>
        /// 0 (M6CmdResult.CMD_SUCCESS) when the exchange worked, else the M6CmdResult.
        /// </summary>
        [XmlIgnore]
        public int CmdResult
        {
            get { return _cmdResult; }
            set { _cmdResult = value; }
        }

        /// <summary>
        /// Error code of the module's acknowledgement (0xAA = accepted).
        /// </summary>
        [XmlIgnore]
        public byte M6ErrorCode
        {
            get { return _m6ErrorCode; }
            set { _m6ErrorCode = value; }
        }

        [XmlIgnore]
        public byte M6ErrorSubCode
        {
            get { return _m6ErrorSubCode; }
            set { _m6ErrorSubCode = value; }
        }

        /// <summary>
        /// Id the caller gave the queued command, so listeners can find their answer.
        /// </summary>
        [XmlIgnore]
        public int CmdID
        {
            get { return _cmdID; }
            set { _cmdID = value; }
        }

        /// <summary>
        /// A version number as the module sends it (major * 100 + minor), e.g. 403 as "4.03".
        /// </summary>
        public string VersionString(short version)
        {
            return (version / 100).ToString() + "." + (version % 100).ToString("00");
        }

        /// <summary>
        /// True when both blocks are of the same type and all public read/write properties of the
        /// block (not the exchange result above) have equal values.
        /// </summary>
        public bool PropertiesEqual(Data_3_0 other)
        {
            if (other == null || other.GetType() != GetType()) return false;

            foreach (PropertyInfo info in GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public))
            {
                if (info.DeclaringType == typeof(Data_3_0)) continue;
                if (!info.CanRead || !info.CanWrite || info.GetIndexParameters().Length > 0) continue;

                if (!Equals(info.GetValue(this, null), info.GetValue(other, null))) return false;
            }
            return true;
        }
    }
}
