using System;

namespace MSocket.Type
{
    /// <summary>
    /// Reads integers out of the byte frames of the game socket. The flag says in which byte order
    /// the value is stored: true for big-endian (network order), false for little-endian, which is
    /// what the socket's length prefix uses (BinaryWriter.Write(int) in MPacketRequest.SendData).
    /// </summary>
    public static class TypeConvert
    {
        /// <summary>
        /// The first two bytes as a 16-bit value. For example {0x01, 0x02} is 0x0102 (258) in
        /// big-endian order and 0x0201 (513) in little-endian order.
        /// </summary>
        public static short getShort(byte[] bytes, bool isBigEndian)
        {
            if (bytes == null || bytes.Length < 2)
            {
                throw new ArgumentException("getShort needs 2 bytes");
            }
            if (isBigEndian)
            {
                return (short)((bytes[0] << 8) | bytes[1]);
            }
            return (short)(bytes[0] | (bytes[1] << 8));
        }

        /// <summary>
        /// The first four bytes as a 32-bit value. The socket's frame header {0x14, 0, 0, 0} read
        /// little-endian (false) is 20.
        /// </summary>
        public static int getInt(byte[] bytes, bool isBigEndian)
        {
            if (bytes == null || bytes.Length < 4)
            {
                throw new ArgumentException("getInt needs 4 bytes");
            }
            if (isBigEndian)
            {
                return (bytes[0] << 24) | (bytes[1] << 16) | (bytes[2] << 8) | bytes[3];
            }
            return bytes[0] | (bytes[1] << 8) | (bytes[2] << 16) | (bytes[3] << 24);
        }
    }
}
