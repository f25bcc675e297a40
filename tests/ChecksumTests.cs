using System;
using System.Linq;
using System.Text;
using Checksums;
using Xunit;

namespace EyeRoller.Tests
{
    public class ChecksumTests
    {
        private static readonly byte[] Digits = Encoding.ASCII.GetBytes("123456789");

        [Fact]
        public void Crc32GivesTheKnownValueByteWiseOrWholeAndResets()
        {
            Crc32 crc = new Crc32();
            crc.Update(Digits);
            Assert.Equal(0xCBF43926L, crc.Value);
            crc.Reset();
            Assert.Equal(0L, crc.Value);
            foreach (byte b in Digits)
            {
                crc.Update(b);
            }
            Assert.Equal(0xCBF43926L, crc.Value);
        }

        [Fact]
        public void Adler32GivesTheKnownValuesAndResets()
        {
            Adler32 adler = new Adler32();
            Assert.Equal(1L, adler.Value);
            adler.Update(Digits);
            Assert.Equal(0x091E01DEL, adler.Value);
            adler.Reset();
            adler.Update(1);
            Assert.Equal(0x00020002L, adler.Value);
        }

        [Fact]
        public void Adler32StaysExactPastItsBlockSize()
        {
            Adler32 adler = new Adler32();
            adler.Update(Enumerable.Repeat((byte)255, 100000).ToArray());
            Assert.Equal(0x149A302CL, adler.Value);
        }

        [Fact]
        public void UpdateRejectsARangeOutsideTheBuffer()
        {
            foreach (IChecksum sum in new IChecksum[] { new Crc32(), new Adler32() })
            {
                Assert.Throws<ArgumentOutOfRangeException>(() => sum.Update(new byte[4], 2, 3));
                Assert.Throws<ArgumentNullException>(() => sum.Update(null, 0, 0));
            }
        }
    }
}
