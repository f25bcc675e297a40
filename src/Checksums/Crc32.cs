/*
 * Computes a CRC-32 with a 256-entry lookup table built once per process. The stored value is kept
 * already inverted, so Update XORs with all ones on entry and exit, and calls can be chained in
 * any sizes. ComputeCrc32 instead steps a raw register by one byte, with no inversion.
 */
using System;
namespace Checksums
{
    public sealed class Crc32 : IChecksum
    {
        public long Value
        {
            get
            {
                return crc;
            }
            set
            {
                // The setter keeps only the low 32 bits of the given long.
                crc = (uint)value;
            }
        }
        public void Reset()
        {
            // Zero is the inverted form of an all-ones register, which is where a CRC-32 starts.
            crc = 0u;
        }
        public void Update(int bval)
        {
            crc ^= CrcSeed;
            crc = CrcTable[(crc ^ bval) & 0xFF] ^ (crc >> 8);
            crc ^= CrcSeed;
        }
        public void Update(byte[] buffer)
        {
            Update(buffer, 0, buffer.Length);
        }
        public void Update(byte[] buf, int off, int len)
        {
            if (buf == null)
            {
                throw new ArgumentNullException("buf");
            }
            if (off < 0 || len < 0 || off + len > buf.Length)
            {
                throw new ArgumentOutOfRangeException();
            }
            crc ^= CrcSeed;
            while (--len >= 0)
            {
                crc = CrcTable[(crc ^ buf[off++]) & 0xFF] ^ (crc >> 8);
            }
            crc ^= CrcSeed;
        }
        /// <summary>
        /// Works on the raw register; a caller passing a finished Value must invert it before and
        /// after.
        /// </summary>
        internal static uint ComputeCrc32(uint oldCrc, byte bval)
        {
            return CrcTable[(oldCrc ^ bval) & 0xFF] ^ (oldCrc >> 8);
        }
        private uint crc = 0u;
        private static readonly uint CrcSeed;
        private static readonly uint[] CrcTable;
        /// <summary>
        /// The table of the reflected polynomial 0xEDB88320, one entry a byte value.
        /// </summary>
        static Crc32()
        {
            CrcSeed = 0xFFFFFFFFu;
            CrcTable = new uint[256];
            for (uint n = 0; n < 256; n++)
            {
                uint c = n;
                for (int k = 0; k < 8; k++)
                {
                    c = (c & 1) != 0 ? 0xEDB88320u ^ (c >> 1) : c >> 1;
                }
                CrcTable[n] = c;
            }
        }
    }
}
