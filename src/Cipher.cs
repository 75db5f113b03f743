internal static class Cipher
{
	/// <summary>
	/// Decrypts data in place and returns the same array. The key needs at least three bytes.
	/// </summary>
	public static byte[] Decrypt(byte[] key, byte[] data)
	{
		byte b = key[1];
		int num = data.Length;
		byte b2 = (byte)((ulong)num + 11uL ^ (ulong)((uint)b + 7u));
		uint num2 = (uint)((int)key[0] | (int)key[2] << 8) + (uint)((uint)b2 << 3);
		ushort num3 = 0;
		int i = 0;
		while (i < num)
		{
			if ((i & 1) == 0)
			{
				// This is a linear congruential step. Each state supplies two bytes, first the low
				// byte and then the high byte of its upper half.
				num2 = num2 * 214013u + 2531011u;
				num3 = (ushort)(num2 >> 16);
			}
			byte b3 = (byte)num3;
			num3 = (ushort)(num3 >> 8);
			byte b4 = data[i];
			data[i] = (byte)((uint)b4 ^ (uint)b ^ (uint)(b2 + 3) ^ (uint)b3);
			// Each byte's mask chains on the previous ciphertext byte. The first byte's mask is
			// derived from the length instead.
			b2 = b4;
			i++;
		}
		return data;
	}
}
