using System;
using JalsaLia;
using MultiLang;

namespace Plugin_DOPS_300.Exceptions
{
    /// <summary>
    /// Class for the CRC error exception
    /// </summary>
    public class CRCException : Exception
    {
        /// <summary>
        /// Class constructor
        /// </summary>
        public CRCException()
            : base(ml.ml_string(326, "CRC Fehler!"))
        { }
    }
}
