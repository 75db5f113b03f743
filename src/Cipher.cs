/// <summary>
/// Decrypts data in place, XOR-ing each byte with key[1], the previous ciphertext byte plus 3, and
/// one byte of a length-seeded linear congruential generator; key needs at least three bytes.
/// </summary>
internal static class Cipher
{
	public static byte[] Decrypt(byte[] key, byte[] data)
	{
		byte keyByte = key[1];
		int length = data.Length;
		byte previous = (byte)((ulong)length + 11uL ^ (ulong)((uint)keyByte + 7u));
		uint state = (uint)(key[0] | key[2] << 8) + ((uint)previous << 3);
		ushort bits = 0;
		int i = 0;
		while (i < length)
		{
			if ((i & 1) == 0)
			{
				state = state * 214013u + 2531011u;
				bits = (ushort)(state >> 16);
			}
			byte mask = (byte)bits;
			bits = (ushort)(bits >> 8);
			byte encrypted = data[i];
			data[i] = (byte)(encrypted ^ keyByte ^ (previous + 3) ^ mask);
			previous = encrypted;
			i++;
		}
		return data;
	}
}
