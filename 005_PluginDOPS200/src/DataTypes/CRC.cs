/*
 * Computes two CRC-16 variants over a whole array, both using polynomial 0x1021, start value
 * 0xFFFF and most significant bit first. CalcCRC keeps only the high byte shifted down, while
 * CalcNewCRC keeps all 16 bits. The check methods compare the result with the last two bytes, read
 * in the machine's byte order, and throw a variant-specific exception on mismatch.
 */
using System;
using System.Linq;

namespace Plugin_DOPS_200.DataTypes
{
    class CRC
    {
        public static ushort CalcCRC(byte[] data)
        {
            ushort crc = 0xFFFF;
            for (int j = 0; j < data.Length; j++)
            {
                crc ^= (ushort)(data[j] << 8);
                for (int i = 8; i > 0; i--)
                {
                    if ((crc & 0x8000) == 0x8000)
                        crc = (ushort)((crc << 1) ^ 0x1021);
                    else
                        crc = (ushort)(crc << 1);
                }
            }
            // Only the high byte survives: 0xABCD becomes 0x00AB.
            crc >>= 8;
            return crc;
        }
        
        public static ushort CalcNewCRC(byte[] data)
        {
            ushort crc = 0xFFFF;
            for (int j = 0; j < data.Length; j++)
            {
                crc ^= (ushort)(data[j] << 8);
                for (int i = 8; i > 0; i--)
                {
                    if ((crc & 0x8000) == 0x8000)
                        crc = (ushort)((crc << 1) ^ 0x1021);
                    else
                        crc = (ushort)(crc << 1);
                }
            }
            return crc;
        }
        
        public static void checkCRC(byte[] data)
        {
            // Arrays shorter than two bytes make BitConverter throw before any CRC is computed.
            if (BitConverter.ToUInt16(data, data.Length - 2) != CalcCRC(data.Take(data.Length - 2).ToArray()))
                throw new CRC_2_0_Exception();
        }

        public static void checkNewCRC(byte[] data)
        {
            // Same check as checkCRC but against the full 16-bit CRC, throwing the other exception
            // type.
            if (BitConverter.ToUInt16(data, data.Length - 2) != CalcNewCRC(data.Take(data.Length - 2).ToArray()))
                throw new CRC_3_0_Exception();
        }
    }
}
