/*
 * Holds the last 32768 bytes of decompressed output in a circular buffer, so back-references can
 * copy from earlier output. Bytes enter through Write, Repeat or CopyStored and leave, oldest
 * first, through CopyOutput. windowEnd is the next write position and windowFilled counts the
 * bytes written but not yet copied out.
 */
using System;
using ICSharpCode.SharpZipLib.Zip.Compression.Streams;
namespace Compression
{
    public class OutputWindow
    {
        private static int WindowSize = 32768;
        private static int WindowMask = WindowSize - 1;
        private byte[] window = new byte[WindowSize];
        private int windowEnd = 0;
        private int windowFilled = 0;
        public void Write(int abyte)
        {
            // The post-increment compares the old count, so the throw happens only on the write
            // after the window is already full.
            if (windowFilled++ == WindowSize)
            {
                throw new InvalidOperationException("Window full");
            }
            window[windowEnd++] = (byte)abyte;
            windowEnd &= WindowMask;
        }
        /// <summary>
        /// Used when the source or destination range crosses the buffer end; both indices wrap
        /// through the mask.
        /// </summary>
        private void SlowRepeat(int repStart, int len, int dist)
        {
            while (len-- > 0)
            {
                window[windowEnd++] = window[repStart++];
                windowEnd &= WindowMask;
                repStart &= WindowMask;
            }
        }
        public void Repeat(int len, int dist)
        {
            windowFilled += len;
            if (windowFilled > WindowSize)
            {
                throw new InvalidOperationException("Window full");
            }
            int repStart = (windowEnd - dist) & WindowMask;
            int border = WindowSize - len;
            if (repStart <= border && windowEnd < border)
            {
                // When the length exceeds the distance, source and destination overlap. Copying
                // byte by byte then repeats the pattern, so with dist 1 and len 4 the last byte is
                // written four times.
                if (len > dist)
                {
                    while (len-- > 0)
                    {
                        window[windowEnd++] = window[repStart++];
                    }
                    return;
                }
                Array.Copy(window, repStart, window, windowEnd, len);
                windowEnd += len;
            }
            else
            {
                SlowRepeat(repStart, len, dist);
            }
        }
        public int CopyStored(StreamManipulator input, int len)
        {
            // The copy is limited by the free space and by the bytes the input holds.
            len = Math.Min(Math.Min(len, WindowSize - windowFilled), input.AvailableBytes);
            int copied;
            int tailLen = WindowSize - windowEnd;
            if (len > tailLen)
            {
                copied = input.CopyBytes(window, windowEnd, tailLen);
                if (copied == tailLen)
                {
                    // The second part, which wraps to the buffer start, is read only if the first
                    // part was filled completely.
                    copied += input.CopyBytes(window, 0, len - tailLen);
                }
            }
            else
            {
                copied = input.CopyBytes(window, windowEnd, len);
            }
            windowEnd = (windowEnd + copied) & WindowMask;
            windowFilled += copied;
            return copied;
        }
        public void CopyDict(byte[] dict, int offset, int len)
        {
            // A preset dictionary is accepted only into an empty window. Only the last 32768 bytes
            // are kept, and windowFilled is left unchanged, so these bytes act as history but are
            // never output.
            if (windowFilled > 0)
            {
                throw new InvalidOperationException();
            }
            if (len > WindowSize)
            {
                offset += len - WindowSize;
                len = WindowSize;
            }
            Array.Copy(dict, offset, window, 0, len);
            windowEnd = len & WindowMask;
        }
        public int GetFreeSpace()
        {
            return WindowSize - windowFilled;
        }
        public int GetAvailable()
        {
            return windowFilled;
        }
        public int CopyOutput(byte[] output, int offset, int len)
        {
            int copyEnd = windowEnd;
            if (len > windowFilled)
            {
                len = windowFilled;
            }
            else
            {
                // copyEnd marks the end of the len oldest pending bytes. With windowEnd 100,
                // windowFilled 300 and len 250, copyEnd is 50: 200 bytes come from the buffer end,
                // then 50 from the start.
                copyEnd = (windowEnd - windowFilled + len) & WindowMask;
            }
            int copied = len;
            int tailLen = len - copyEnd;
            if (tailLen > 0)
            {
                Array.Copy(window, WindowSize - tailLen, output, offset, tailLen);
                offset += tailLen;
                len = copyEnd;
            }
            Array.Copy(window, copyEnd - len, output, offset, len);
            windowFilled -= copied;
            if (windowFilled < 0)
            {
                throw new InvalidOperationException();
            }
            return copied;
        }
        public void Reset()
        {
            windowFilled = windowEnd = 0;
        }
    }
}
