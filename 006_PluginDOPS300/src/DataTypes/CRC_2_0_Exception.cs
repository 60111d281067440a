/*
 * An exception type with no members beyond those inherited from Exception.
 */
using System;

namespace Plugin_DOPS_300.DataTypes
{
    class CRC_2_0_Exception : Exception
    {
    }
}
