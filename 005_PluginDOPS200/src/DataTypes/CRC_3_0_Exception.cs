/*
 * Exception type that adds no message or data of its own.
 */
using System;

namespace Plugin_DOPS_200.DataTypes
{
    class CRC_3_0_Exception : Exception
    {
        public CRC_3_0_Exception()
        {
        }
    }
}
