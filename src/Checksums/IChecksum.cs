namespace Checksums
{
    /// <summary>
    /// A running checksum: Update adds bytes, Value reads the result, Reset starts over.
    /// </summary>
    public interface IChecksum
    {
        long Value { get; }
        void Reset();
        void Update(int bval);
        void Update(byte[] buffer);
        void Update(byte[] buf, int off, int len);
    }
}
