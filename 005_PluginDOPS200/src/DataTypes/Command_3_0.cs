/*
 * Serializes and parses a 14-byte command frame: an address byte, a command byte, five 16-bit
 * fields and a trailing 16-bit checksum. getBytes writes the fields in order with BitConverter,
 * which uses the machine's byte order, and appends a checksum over the first 12 bytes. FromBytes
 * reads the same layout back at fixed offsets, and the implicit conversion from byte arrays routes
 * to it.
 */
using System.Collections.Generic;

namespace Plugin_DOPS_300.DataTypes {
  public class Command_3_0 : Packet_3_0 {
    public override byte[] getBytes() {
      List<byte> lstData = new List<byte>();
      lstData.Add(this.addr);
      lstData.Add(this.cmd);
      lstData.AddRange(System.BitConverter.GetBytes(this.param1));
      lstData.AddRange(System.BitConverter.GetBytes(this.param2));
      lstData.AddRange(System.BitConverter.GetBytes(this.param3));
      lstData.AddRange(System.BitConverter.GetBytes(this.length));
      lstData.AddRange(System.BitConverter.GetBytes(this.modultype));
      // The checksum is always recomputed over the 12 bytes gathered so far, so the crc field
      // plays no part in serialization.
      lstData.AddRange(System.BitConverter.GetBytes(CalcCRC(lstData.ToArray())));
      return lstData.ToArray();
    }

    /// <summary>
    /// Being virtual, a derived class can replace the checksum that getBytes appends.
    /// </summary>
    protected virtual ushort CalcCRC(byte[] buffer) { return CRC.CalcNewCRC(buffer); }

    /// <summary>
    /// A null buffer fails at the first index read in FromBytes.
    /// </summary>
    public static implicit operator Command_3_0(byte[] buffer) {
      return Command_3_0.FromBytes(buffer);
    }

    /// <summary>
    /// The buffer needs at least 14 bytes, or a read throws; extra bytes are ignored. The stored
    /// checksum is copied as-is, not compared against a recomputed one.
    /// </summary>
    public static Command_3_0 FromBytes(byte[] buffer) {
      Command_3_0 res = new Command_3_0();
      res.Addr = buffer[0];
      res.Cmd = buffer[1];
      res.Param1 = System.BitConverter.ToUInt16(buffer, 2);
      res.Param2 = System.BitConverter.ToUInt16(buffer, 4);
      res.Param3 = System.BitConverter.ToUInt16(buffer, 6);
      res.Lenght = System.BitConverter.ToUInt16(buffer, 8);
      res.ModulType = System.BitConverter.ToUInt16(buffer, 10);
      res.CRCCheckSum = System.BitConverter.ToUInt16(buffer, 12);
      return res;
    }
    private byte addr;
    public byte Addr {
      get { return addr; }
      set { addr = value; }
    }
    private byte cmd;
    public byte Cmd {
      get { return cmd; }
      set { cmd = value; }
    }
    private ushort param1;
    public ushort Param1 {
      get { return param1; }
      set { param1 = value; }
    }
    private ushort param2;
    public ushort Param2 {
      get { return param2; }
      set { param2 = value; }
    }
    private ushort param3;
    public ushort Param3 {
      get { return param3; }
      set { param3 = value; }
    }
    /// <summary>
    /// Sits at offset 8 in the frame.
    /// </summary>
    private ushort length;
    public ushort Lenght {
      get { return length; }
      set { length = value; }
    }
    private ushort modultype;
    public ushort ModulType {
      get { return modultype; }
      set { modultype = value; }
    }
    private ushort crc;
    public ushort CRCCheckSum {
      get { return crc; }
      set { crc = value; }
    }
  }
}
