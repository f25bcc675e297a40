/*
 * Tests for the inflater's output window: bytes written with Write, back-references from Repeat
 * and stored bytes from CopyStored must come out in order, wrap past the ring end, and be refused
 * once the window is full.
 */
using System;
using System.Linq;
using System.Text;
using OutputWindow = Compression.OutputWindow;
using ICSharpCode.SharpZipLib.Zip.Compression.Streams;
using Xunit;

namespace EyeRoller.Tests
{
    public class OutputWindowTests
    {
        /// <summary>
        /// Drains every available byte as ASCII, so the window has free space again afterwards.
        /// </summary>
        private static string Out(OutputWindow window)
        {
            byte[] buffer = new byte[window.GetAvailable()];
            window.CopyOutput(buffer, 0, buffer.Length);
            return Encoding.ASCII.GetString(buffer);
        }

        [Fact]
        public void WriteRepeatAndCopyStoredComeOutInOrder()
        {
            OutputWindow window = new OutputWindow();
            foreach (char c in "abc")
            {
                window.Write(c);
            }
            // Copies 5 bytes starting 3 back, so "abc" becomes "abcabcab"; the overlap reuses
            // bytes this same copy writes.
            window.Repeat(5, 3);
            // Distance 1 repeats the last byte: four more 'b'.
            window.Repeat(4, 1);
            StreamManipulator input = new StreamManipulator();
            byte[] stored = Encoding.ASCII.GetBytes("XYZ");
            input.SetInput(stored, 0, stored.Length);
            Assert.Equal(3, window.CopyStored(input, 10));
            Assert.Equal("abcabcabbbbbXYZ", Out(window));
            Assert.Equal(32768, window.GetFreeSpace());
        }

        [Fact]
        public void CopiesWrapAroundTheRingEnd()
        {
            OutputWindow window = new OutputWindow();
            for (int i = 0; i < 32760; i++)
            {
                window.Write(0);
            }
            // Draining here frees space for the next copies.
            Out(window);
            StreamManipulator input = new StreamManipulator();
            byte[] stored = Encoding.ASCII.GetBytes("0123456789");
            input.SetInput(stored, 0, stored.Length);
            // The ten stored bytes start 8 bytes before the 32768 mark, so the copy must wrap.
            Assert.Equal(10, window.CopyStored(input, 10));
            window.Repeat(10, 10);
            Assert.Equal("01234567890123456789", Out(window));
        }

        [Fact]
        public void AFullWindowRefusesMore()
        {
            OutputWindow window = new OutputWindow();
            for (int i = 0; i < 32768; i++)
            {
                window.Write(i);
            }
            Assert.Equal("Window full", Assert.Throws<InvalidOperationException>(() => window.Write(1)).Message);
            window.Reset();
            window.Write(1);
            // With one byte still held, the window cannot take another 32768.
            Assert.Equal("Window full", Assert.Throws<InvalidOperationException>(() => window.Repeat(32768, 1)).Message);
        }
    }
}
