using System;


namespace Plugin_DOPS_200.DataTypes
{
    // CRC Type >= 2.0
    class CRC_2_0_Exception : Exception { };

}
