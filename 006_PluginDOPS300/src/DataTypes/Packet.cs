/*
 * Lets any packet be passed where a byte array is expected, converting through the getBytes each
 * concrete packet supplies.
 */
namespace Plugin_DOPS_300.DataTypes
{
    public abstract class Packet_2_0
    {
        public abstract byte[] getBytes();

        public static implicit operator byte[](Packet_2_0 packet) { return packet.getBytes(); }
    }

    public abstract class Packet_3_0 : Packet_2_0
    {
        public static implicit operator byte[](Packet_3_0 packet) { return packet.getBytes(); }
    }
}
