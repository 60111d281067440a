/*
 * Holds a password as a fixed 20-byte field for byte serialization, and getBytes appends a CRC of
 * the serialized bytes.
 */
using System;
using Plugin_DOPS_200.Exceptions;
using System.Collections.Generic;
using System.Linq;

namespace Plugin_DOPS_200.DataTypes
{
  [System.Xml.Serialization.XmlRoot("MMS6370PasswordData")]
  public class MMS6370PasswordData : Data_3_0
  {
    public const int TELEGRAM_LENGTH = 20;

    [ByteSerializer(0, TELEGRAM_LENGTH)]
    string _password = "";

    public string Password
    {
      get { return _password.ToString(); }
      set
      {
         // Longer values are cut to 20 characters, and a null value throws on its Length.
         _password = value.Substring(0, Math.Min(value.Length, TELEGRAM_LENGTH));
      }
    }

    public MMS6370PasswordData()
    {
    }

    public override int GetLength()
    {
      return TELEGRAM_LENGTH;
    }

    protected override void FromBytes(byte[] buffer)
    {
      ByteSerializerFactory.FillFields(buffer, this);
    }

    public override Byte[] getBytes()
    {
      List<Byte> lu = ByteSerializerFactory.ToBytes(this).ToList<Byte>();
      // BitConverter writes the CRC in the platform's byte order.
      lu.AddRange(BitConverter.GetBytes(CRC.CalcNewCRC(lu.ToArray())));
      return lu.ToArray();
    }
  }
}
