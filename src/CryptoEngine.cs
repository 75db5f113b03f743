using System.Security.Cryptography;
using System.Text;

/// <summary>
/// AES keyed by a string. The key and the initialisation vector both come from the string, so the
/// same data always encrypts to the same bytes.
/// </summary>
internal sealed class CryptoEngine
{
	private readonly byte[] key;
	private readonly byte[] iv;

	public CryptoEngine(string key)
	{
		byte[] text = Encoding.UTF8.GetBytes(key);
		using (SHA256 sha = SHA256.Create())
		{
			this.key = sha.ComputeHash(text);
		}
		using (MD5 md5 = MD5.Create())
		{
			iv = md5.ComputeHash(text);
		}
	}

	public byte[] Encrypt(byte[] data)
	{
		using (Aes aes = Create())
		using (ICryptoTransform transform = aes.CreateEncryptor())
		{
			return transform.TransformFinalBlock(data, 0, data.Length);
		}
	}

	public byte[] Decrypt(byte[] data)
	{
		using (Aes aes = Create())
		using (ICryptoTransform transform = aes.CreateDecryptor())
		{
			return transform.TransformFinalBlock(data, 0, data.Length);
		}
	}

	private Aes Create()
	{
		Aes aes = Aes.Create();
		aes.Key = key;
		aes.IV = iv;
		return aes;
	}
}
