/*
 * Computes an Adler-32 checksum, keeping two running sums packed in one 32-bit value: the low half
 * is the byte sum and the high half is the sum of those sums, both modulo 65521. Bytes can be fed
 * one at a time or as buffer ranges, in any mix of calls, until Reset starts over at 1.
 */
using System;
namespace Checksums
{
    public sealed class Adler32 : IChecksum
    {
        private static readonly uint Base = 65521u;
        private uint checksum;
        public long Value
        {
            get
            {
                return checksum;
            }
        }
        public Adler32()
        {
            Reset();
        }
        public void Reset()
        {
            checksum = 1u;
        }
        /// <summary>
        /// Only the low 8 bits of bval are used. From a reset (1), byte 97 gives s1 = 98 and s2 =
        /// 98, so the checksum is 98 &lt;&lt; 16 plus 98.
        /// </summary>
        public void Update(int bval)
        {
            uint s1 = checksum & 65535u;
            uint s2 = checksum >> 16;
            s1 = (s1 + (uint)(bval & 255)) % Base;
            s2 = (s1 + s2) % Base;
            checksum = (s2 << 16) + s1;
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
            uint s1 = checksum & 65535u;
            uint s2 = checksum >> 16;
            while (len > 0)
            {
                // The modulo is applied once per block of at most 3800 bytes; blocks this small
                // keep the unreduced 32-bit sums from overflowing before they are reduced.
                int n = 3800;
                if (n > len)
                {
                    n = len;
                }
                len -= n;
                while (--n >= 0)
                {
                    s1 += (uint)(buf[off++] & 255);
                    s2 += s1;
                }
                s1 %= Base;
                s2 %= Base;
            }
            checksum = (s2 << 16 | s1);
        }
    }
}
