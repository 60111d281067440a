/*
 * Computes CRC-16 checksums with polynomial 0x1021 and start value 0xFFFF, feeding bits most
 * significant first, and checks telegrams whose last two bytes hold such a checksum. CalcCRC keeps
 * only the upper byte of the register and CalcNewCRC keeps all 16 bits. Each check recomputes over
 * every byte except the last two and throws on a mismatch.
 */
using System;
using System.Linq;

namespace Plugin_DOPS_300.DataTypes
{
    internal class CRC_3_0_Exception : Exception
    {
    }

    internal class CRC
    {
        /// <summary>
        /// Alte CRC-Prüfung (Remote-Control)
        /// </summary>
        /// <param name="data">zu überprüfende Daten</param>
        /// <returns>berechnete CRC</returns>
        public static UInt16 CalcCRC(byte[] data)
        {
            UInt16 crc = 0xFFFF;

            for (int i = 0; i < data.Length; i++)
            {
                crc = (UInt16)(crc ^ ((UInt16)data[i] << 8));
                for (int j = 8; j > 0; j--)
                {
                    if ((crc & 0x8000) == 0x8000)
                        crc = (UInt16)((crc << 1) ^ 0x1021);
                    else
                        crc = (UInt16)(crc << 1);
                }
            }

            // Only the high byte remains: for an empty array the register stays 0xFFFF, so this
            // returns 0x00FF while CalcNewCRC returns 0xFFFF.
            crc = (UInt16)(crc >> 8);
            return crc;
        }

        /// <summary>
        /// Neue CRC-Prüfung (DOPS)
        /// </summary>
        /// <param name="data">zu überprüfende Daten</param>
        /// <returns>berechnete CRC</returns>
        public static UInt16 CalcNewCRC(byte[] data)
        {
            UInt16 crc = 0xFFFF;

            for (int i = 0; i < data.Length; i++)
            {
                crc = (UInt16)(crc ^ ((UInt16)data[i] << 8));
                for (int j = 8; j > 0; j--)
                {
                    if ((crc & 0x8000) == 0x8000)
                        crc = (UInt16)((crc << 1) ^ 0x1021);
                    else
                        crc = (UInt16)(crc << 1);
                }
            }
            return crc;
        }

        public static void checkCRC(byte[] data)
        {
            // BitConverter reads the stored value in machine byte order, low byte first on
            // little-endian hosts. Because CalcCRC never exceeds 0xFF, the check passes there only
            // if the last byte is zero. Arrays shorter than two bytes make BitConverter throw.
            if (BitConverter.ToUInt16(data, data.Length - 2) != CalcCRC(data.Take(data.Length - 2).ToArray()))
            {
                throw new CRC_2_0_Exception();
            }    
        }

        public static void checkNewCRC(byte[] data)
        {
            if (BitConverter.ToUInt16(data, data.Length - 2) !=  CalcNewCRC(data.Take(data.Length - 2).ToArray()))
            {
                throw new CRC_3_0_Exception();
            }
        }

    }

  }
