using System;
using MultiLang;

namespace Plugin_DOPS_200.Exceptions
{
    /// <summary>
    /// Signals that a CRC error is occured.
    /// </summary>
    public class CRCException : Exception
    {
        /// <summary>
        /// Initialises a new instance of CRCException.
        /// </summary>
        public CRCException()
            : base(ml.ml_string(326,"CRC Fehler!"))
        {
        }
    }
}
