// Stand-in for the PMU.Core library (not served by any registry): little-endian integer bytes.
namespace PMU.Core
{
    public static class ByteEncoder
    {
        public static int ByteArrayToInt(byte[] bytes, int index)
        {
            return bytes[index] | bytes[index + 1] << 8 | bytes[index + 2] << 16 | bytes[index + 3] << 24;
        }

        public static byte[] IntToByteArray(int value)
        {
            return new[] { (byte)value, (byte)(value >> 8), (byte)(value >> 16), (byte)(value >> 24) };
        }
    }
}
