/*
 * Returns strings by integer id, decoding them from an encrypted manifest resource and keeping the
 * results in an open-addressing cache. GetString checks the cache under a lock and opens the
 * resource on first use. It builds a seed from the caller check done in the static constructor and
 * from IntegrityChecker.ComputeKey, then seeks to a position derived from the id and reads a key
 * and a header. A header can redirect to another id, which repeats the loop. Otherwise its flag
 * bits choose decompression, byte-wide or UTF-16 text, and whether the result is cached.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;

internal static partial class StringTable
{
	[Flags]
	internal enum CallerFlags
	{
		Reflection = 1,
		Unknown = 2,
		External = 4,
		Internal = 8
	}

	/// <summary>
	/// Maps int ids to strings by linear probing in a power-of-two array. A slot counts as empty
	/// when its Value is null, and the table doubles once more than half its slots are used.
	/// </summary>
	[DefaultMember("Item")]
	internal sealed class StringCache
	{
		internal struct CacheEntry
		{
			public int Key;

			public string Value;
		}

		private CacheEntry[] entries;

		private int count;

		public StringCache()
		{
			this.entries = new CacheEntry[16];
		}

		/// <summary>
		/// Picks the smallest power of two from 16 upward that is not below twice the capacity. For
		/// example, capacity 20 doubles to 40, and the size runs 16, 32, 64. If the doubling loop
		/// overflows to a negative size, it falls back to 16.
		/// </summary>
		public StringCache(int capacity)
		{
			int num = 16;
			capacity <<= 1;
			while (num < capacity && num > 0)
			{
				num <<= 1;
			}
			if (num < 0)
			{
				num = 16;
			}
			this.entries = new CacheEntry[num];
		}

		public int GetCount()
		{
			return this.count;
		}

		/// <summary>
		/// Reinserts every non-null entry into an array twice as long, probing forward with
		/// wraparound, and recounts the entries. If the doubled length overflows, the table is left
		/// unchanged.
		/// </summary>
		private void Grow()
		{
			CacheEntry[] array = this.entries;
			int num = array.Length;
			int num2 = num * 2;
			if (num2 <= 0)
			{
				return;
			}
			CacheEntry[] array2 = new CacheEntry[num2];
			int num3 = 0;
			for (int i = 0; i < num; i++)
			{
				string value = array[i].Value;
				if (value != null)
				{
					int key = array[i].Key;
					// Masking is a valid modulo only because every length is a power of two.
					int num4 = key & num2 - 1;
					while (true)
					{
						if (array2[num4].Value == null)
						{
							array2[num4].Value = value;
							array2[num4].Key = key;
							num3++;
							break;
						}
						num4++;
						if (num4 >= num2)
						{
							num4 = 0;
						}
					}
				}
			}
			this.entries = array2;
			this.count = num3;
		}

		/// <summary>
		/// Probes from key &amp; (length - 1) until it finds the key or an empty slot. A missing
		/// key gives null, and so does key 0 when it lands on an empty slot, since that slot's
		/// Value is null.
		/// </summary>
		public string Find(int key)
		{
			CacheEntry[] array = this.entries;
			int num = array.Length;
			int num2 = key & num - 1;
			string result = null;
			while (true)
			{
				if (array[num2].Key == key)
				{
					result = array[num2].Value;
					break;
				}
				if (array[num2].Value == null)
				{
					break;
				}
				num2++;
				if (num2 >= num)
				{
					num2 = 0;
				}
			}
			return result;
		}

		/// <summary>
		/// Overwrites the value of an existing key or claims the first empty slot in the probe run.
		/// Only a new key raises count. Going past half the length grows the table, for example on
		/// the ninth new key in 16 slots. This keeps empty slots, so every probe loop ends.
		/// </summary>
		public void Store(int key, string value)
		{
			CacheEntry[] array = this.entries;
			int num = array.Length;
			int num2 = num >> 1;
			int num3 = key & num - 1;
			while (true)
			{
				int existingKey = array[num3].Key;
				bool flag = array[num3].Value == null;
				if (existingKey == key || flag)
				{
					array[num3].Value = value;
					if (flag)
					{
						array[num3].Key = key;
						this.count++;
						if (this.count > num2)
						{
							this.Grow();
						}
					}
					break;
				}
				num3++;
				if (num3 >= num)
				{
					num3 = 0;
				}
			}
		}
	}

	/// <summary>
	/// Reads little-endian integers and byte runs from the resource stream through a 4-byte scratch
	/// buffer.
	/// </summary>
	private sealed class ResourceReader
	{
		private Stream stream;

		private byte[] buffer;

		public ResourceReader(Stream stream)
		{
			this.stream = stream;
			this.buffer = new byte[4];
		}

		public Stream GetStream()
		{
			return this.stream;
		}

		public short ReadInt16()
		{
			this.Fill(2);
			// Little-endian: the bytes 0x34 then 0x12 give 0x1234.
			return (short)((int)this.buffer[0] | (int)this.buffer[1] << 8);
		}

		public int ReadInt32()
		{
			this.Fill(4);
			return (int)this.buffer[0] | (int)this.buffer[1] << 8 | (int)this.buffer[2] << 16 | (int)this.buffer[3] << 24;
		}

		private void ThrowEndOfStream()
		{
			throw new EndOfStreamException();
		}

		/// <summary>
		/// Loops because Stream.Read may return fewer bytes than asked. A zero-byte read means the
		/// stream ended and throws EndOfStreamException.
		/// </summary>
		private void Fill(int count)
		{
			int num = 0;
			int num2 = 0;
			if (count == 1)
			{
				num2 = this.stream.ReadByte();
				if (num2 == -1)
				{
					this.ThrowEndOfStream();
				}
				this.buffer[0] = (byte)num2;
				return;
			}
			do
			{
				num2 = this.stream.Read(this.buffer, num, count - num);
				if (num2 == 0)
				{
					this.ThrowEndOfStream();
				}
				num += num2;
			}
			while (num < count);
		}

		/// <summary>
		/// The field is cleared before closing, so a second Close does nothing.
		/// </summary>
		public void Close()
		{
			Stream stream = this.stream;
			this.stream = null;
			if (stream != null)
			{
				stream.Close();
			}
			this.buffer = null;
		}

		/// <summary>
		/// Stops early at the end of the stream and returns a shorter array instead of throwing;
		/// only a negative cb throws.
		/// </summary>
		public byte[] ReadBytes(int cb)
		{
			if (cb < 0)
			{
				throw new ArgumentOutOfRangeException();
			}
			byte[] array = new byte[cb];
			int num = 0;
			do
			{
				int num2 = this.stream.Read(array, num, cb);
				if (num2 == 0)
				{
					break;
				}
				num += num2;
				cb -= num2;
			}
			while (cb > 0);
			if (num != array.Length)
			{
				byte[] array2 = new byte[num];
				Buffer.BlockCopy(array, 0, array2, 0, num);
				array = array2;
			}
			return array;
		}
	}

	/// <summary>
	/// Also serves as the lock object that GetString holds while it works.
	/// </summary>
	private static StringTable.StringCache cache;

	private static StringTable.ResourceReader reader;

	private static byte[] sharedKey;

	private static short keyLength;

	private static int state;

	private static byte[] publicKeyToken;

	private static int seed;

	/// <summary>
	/// Written by the static constructor and zeroed by GetString once it has been folded into seed.
	/// </summary>
	private static int callerSeed;

	private static StringTable.CallerFlags callerFlags;

	/// <summary>
	/// Inspects the frame that triggered type initialisation. It folds a different constant into
	/// callerSeed for each case: a RuntimeMethodHandle caller, no declaring type, a caller in
	/// another assembly, or one in this assembly. It also records the matching CallerFlags bit.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	static StringTable()
	{
		int num = -328557222;
		int num2 = 212145409 ^ num;
		StringTable.cache = new StringTable.StringCache(num + -194713961 ^ num2);
		int skipFrames = 1;
		StackTrace stackTrace = new StackTrace(skipFrames, false);
		skipFrames--;
		StackFrame frame = stackTrace.GetFrame(skipFrames);
		int num3 = -~~-~-~-~-~(-844498848 - num + num2) ^ -~~-(-~-~~(555715820 + num ^ num2));
		MethodBase methodBase = (frame == null) ? null : frame.GetMethod();
		if (frame != null)
		{
			num3 ^= -~~-(-~-~~(-119466752 - num + num2));
		}
		Type callerType = (methodBase == null) ? null : methodBase.DeclaringType;
		if (callerType == typeof(RuntimeMethodHandle))
		{
			num3 ^= (212145702 ^ num ^ num2) + skipFrames;
			StringTable.callerFlags = (StringTable.CallerFlags.Reflection | StringTable.callerFlags);
		}
		else if (callerType == null)
		{
			num3 ^= -~-~-~~-~(num + 851790230 + num2);
			StringTable.callerFlags = (StringTable.CallerFlags.Unknown | StringTable.callerFlags);
		}
		else if (callerType.Assembly != typeof(StringTable).Assembly)
		{
			StringTable.callerFlags |= StringTable.CallerFlags.External;
			num3 ^= num ^ 663709672 ^ num2;
		}
		else
		{
			num3 ^= ~-~-(-~~-~(-851851314 - num - num2)) - skipFrames;
			StringTable.callerFlags |= StringTable.CallerFlags.Internal;
		}
		StringTable.callerSeed = num3 + StringTable.callerSeed;
	}

	/// <summary>
	/// Decodes LZ-style data. Each flag byte governs the next eight items, lowest bit first. A
	/// clear bit copies one literal byte. A set bit reads two bytes: the top six bits plus 3 give
	/// the length, and the low 10 bits give the distance back into dest. So 0x04 0x05 copies 4
	/// bytes from 5 back.
	/// </summary>
	private static void Decompress(byte[] buf, int offset, byte[] dest)
	{
		int num = 0;
		int num2 = 0;
		int num3 = 128;
		int num4 = dest.Length;
		while (num < num4)
		{
			num3 <<= 1;
			if (num3 == 256)
			{
				num3 = 1;
				num2 = (int)buf[offset++];
			}
			if ((num2 & num3) != 0)
			{
				int num5 = (int)(buf[offset] >> 2) + 3;
				int distance = ((int)buf[offset] << 8 | (int)buf[offset + 1]) & 1023;
				offset += 2;
				int num6 = num - distance;
				if (num6 < 0)
				{
					// A distance that reaches before the start of dest stops decoding and leaves
					// the rest of dest zero.
					return;
				}
				// Copying byte by byte lets a match overlap its own output, so distance 1 with
				// length 4 repeats the last byte four times.
				while (--num5 >= 0 && num < num4)
				{
					dest[num++] = dest[num6++];
				}
			}
			else
			{
				dest[num++] = buf[offset++];
			}
		}
	}

	/// <summary>
	/// Holds the cache lock for the whole lookup, because the reader's position and the static key
	/// state are shared between calls.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static string GetString(int num)
	{
		int salt = -1106882639;
		int mix = -2144160894 - salt;
		lock (StringTable.cache)
		{
			string text;
			int currentSeed;
			byte[] key;
			int header;
			while (true)
			{
				// After a redirect, num is the new id, so the cache is checked again first.
				text = StringTable.cache.Find(num);
				if (text != null)
				{
					return text;
				}
				if (StringTable.reader == null)
				{
					Assembly executingAssembly = Assembly.GetExecutingAssembly();
					StringTable.state |= 2083700450 ^ salt ^ mix;
					Assembly resourceAssembly = executingAssembly;
					StringBuilder stringBuilder = new StringBuilder();
					int num2 = 467864552 - salt + mix;
					stringBuilder.Append((char)num2).Append((char)(num2 >> 16));
					num2 = (salt ^ 1547029602) - mix;
					stringBuilder.Append((char)(num2 >> 16)).Append((char)num2);
					num2 = salt + 606401573 ^ mix;
					stringBuilder.Append((char)(num2 >> 16)).Append((char)num2);
					num2 = (-472714359 ^ salt) + mix;
					stringBuilder.Append((char)num2).Append((char)(num2 >> 16));
					num2 = salt + 607073319 - mix;
					stringBuilder.Append((char)(num2 >> 16)).Append((char)num2);
					num2 = (salt ^ -471993469) + mix;
					stringBuilder.Append((char)(num2 >> 16)).Append((char)num2);
					num2 = salt + 69596199 ^ mix;
					stringBuilder.Append((char)num2);
					// The resource name is assembled from character codes at run time.
					Stream manifestResourceStream = resourceAssembly.GetManifestResourceStream(stringBuilder.ToString());
					// Without the resource there is nothing to decode, so the id's digits stand in.
					if (manifestResourceStream == null)
					{
						return num.ToString();
					}
					// Repeats the caller check for GetString's caller, mixing the result into
					// state instead of callerSeed.
					int skipFrames = 1;
					StackTrace stackTrace = new StackTrace(skipFrames, false);
					StringTable.state ^= -2144154424 - salt - mix | skipFrames;
					skipFrames--;
					StackFrame frame = stackTrace.GetFrame(skipFrames);
					MethodBase methodBase = (frame == null) ? null : frame.GetMethod();
					StringTable.state ^= skipFrames + (69604256 + salt ^ mix);
					Type type = (methodBase == null) ? null : methodBase.DeclaringType;
					if (frame == null)
					{
						StringTable.state ^= -2143941579 - salt - mix;
					}
					bool flag = type == typeof(RuntimeMethodHandle);
					StringTable.state ^= salt + 69604288 ^ mix;
					if (!flag)
					{
						flag = (type == null);
						if (flag)
						{
							StringTable.state ^= (-2083472525 ^ salt) + mix;
						}
					}
					if (flag == (stackTrace != null))
					{
						StringTable.state ^= 32;
					}
					StringTable.state ^= salt + 69610246 ^ mix | 1 + skipFrames;
					StringTable.reader = new StringTable.ResourceReader(manifestResourceStream);
					// A nonzero value is the length of a shared key that follows. Zero means a key
					// length follows instead, and -1 there means each entry carries its own key.
					short num3 = (short)(StringTable.reader.ReadInt16() ^ (short)(-~~-(-~-~~((salt ^ -2083136290) + mix))));
					if (num3 == 0)
					{
						StringTable.keyLength = (short)(StringTable.reader.ReadInt16() ^ (short)~-(-~~-~-~(-2144170401 - salt - mix)));
					}
					else
					{
						StringTable.sharedKey = StringTable.reader.ReadBytes((int)num3);
					}
					// GetName can throw, so the name is parsed from FullName as a fallback. An
					// empty token is stored as null so later code only tests for null.
					AssemblyName name;
					try
					{
						name = executingAssembly.GetName();
					}
					catch
					{
						name = new AssemblyName(executingAssembly.FullName);
					}
					StringTable.publicKeyToken = name.GetPublicKeyToken();
					if (StringTable.publicKeyToken != null && StringTable.publicKeyToken.Length == 0)
					{
						StringTable.publicKeyToken = null;
					}
					// callerSeed is used once here. The low 32 bits of the integrity checksum are
					// mixed in, so a different checksum gives different positions and keys.
					currentSeed = StringTable.callerSeed;
					StringTable.callerSeed = 0;
					long checksum = IntegrityChecker.ComputeKey();
					currentSeed ^= (int)((uint)checksum);
					currentSeed ^= (-200714444 ^ salt) + mix;
					currentSeed ^= -~~-~-~-~(salt + 1616221658 - mix);
					StringTable.state = (StringTable.state & (-1948652460 - salt ^ mix) ^ (salt ^ 2083140068) - mix);
					StringTable.seed = currentSeed;
					// Without the Internal caller bit, state is overwritten with a fixed value,
					// and that changes every later state test.
					if ((StringTable.callerFlags & StringTable.CallerFlags.Internal) == 0)
					{
						StringTable.state = 69630138 + salt ^ mix;
					}
				}
				else
				{
					currentSeed = StringTable.seed;
				}
				// One state value returns a fixed three-character string without reading the
				// resource.
				if (StringTable.state == -2144116932 - salt - mix)
				{
					char[] array = new char[3];
					array[0] = (char)(salt + 2144160982 + mix);
					array[1] = '0';
					array[2] = (char)(-2144160966 - salt ^ mix);
					text = new string(array);
					return text;
				}
				// Each entry's stream position comes from the id, two constants and the seed.
				int num6 = num ^ (1061873486 ^ salt) + mix ^ currentSeed;
				num6 ^= 1295330602 - salt ^ mix;
				StringTable.reader.GetStream().Position = (long)num6;
				if (StringTable.sharedKey != null)
				{
					key = StringTable.sharedKey;
				}
				else
				{
					short num7;
					// A per-entry key length is stored at the entry itself, masked with its
					// position.
					if (StringTable.keyLength == -1)
					{
						num7 = (short)(StringTable.reader.ReadInt16() ^ (2083146063 ^ salt) - mix ^ num6);
					}
					else
					{
						num7 = StringTable.keyLength;
					}
					if (num7 == 0)
					{
						key = null;
					}
					else
					{
						key = StringTable.reader.ReadBytes((int)num7);
						// Unmasks the key with the seed's bytes, low byte first and cycling every
						// four bytes: i = 5 uses bits 8 to 15.
						for (int i = 0; i != key.Length; i++)
						{
							key[i] ^= (byte)(StringTable.seed >> ((i & 3) << 3));
						}
					}
				}
				// A header equal to the redirect value means the next four bytes name another id,
				// and the loop repeats with it.
				header = StringTable.reader.ReadInt32() ^ num6 ^ -~~-(-~-~~(salt + 702752264 + mix)) ^ currentSeed;
				if (header != (-69604384 - salt ^ mix))
				{
					break;
				}
				byte[] array2 = StringTable.reader.ReadBytes(4);
				num = 1511013015 + salt - mix ^ currentSeed;
				// Byte order is shuffled: array2[2] gives bits 0 to 7, [0] bits 8 to 15, [3] bits
				// 16 to 23 and [1] bits 24 to 31.
				num = ((int)array2[2] | (int)array2[3] << 16 | (int)array2[0] << 8 | (int)array2[1] << 24) ^ -num;
			}
			// Three flag bits are read before the mask leaves only the payload length.
			bool flag2 = (header & salt + -2077879264 - mix) != 0;
			bool flag3 = (header & (salt ^ 1546267744 ^ mix)) != 0;
			bool flag4 = (header & 1004137440 - salt + mix) != 0;
			header &= -1948652577 - salt ^ mix;
			byte[] array4 = Cipher.Decrypt(key, StringTable.reader.ReadBytes(header));
			// XORs the data with the public key token, each byte rotated left by 3 (0x81 becomes
			// 0x0C), cycling over eight token bytes.
			if ((StringTable.publicKeyToken != null) != (StringTable.state == salt + 71212198 - mix))
			{
				for (int i = 0; i < header; i++)
				{
					byte b = StringTable.publicKeyToken[i & 7];
					b = (byte)((int)b << 3 | (int)b >> 5);
					array4[i] ^= b;
				}
			}
			int num9 = StringTable.state - 12;
			int num10;
			byte[] array5;
			if (!flag3)
			{
				num10 = header;
				array5 = array4;
			}
			else
			{
				// Compressed payloads start with the decoded length in the same shuffled byte
				// order; the compressed data begins at offset 4.
				num10 = ((int)array4[2] | (int)array4[0] << 16 | (int)array4[3] << 8 | (int)array4[1] << 24);
				array5 = new byte[num10];
				StringTable.Decompress(array4, 4, array5);
			}
			// Widens each byte to one char only when flag4 is set and the state test holds;
			// otherwise the bytes are read as UTF-16LE.
			if (flag4 && num9 == (-2143601828 - salt ^ mix))
			{
				char[] array6 = new char[num10];
				for (int i = 0; i < num10; i++)
				{
					array6[i] = (char)array5[i];
				}
				text = new string(array6);
			}
			else
			{
				text = Encoding.Unicode.GetString(array5, 0, array5.Length);
			}
			num9 += (2083138529 ^ salt) - mix + (3 & num9) << 5;
			// When num9 misses the expected value, the decoded text is replaced by a number built
			// from the id, the header and num9, formatted with a one-character format string.
			if (num9 != -67992454 - salt + mix)
			{
				int value = num + header ^ salt + 70540952 - mix ^ num9 & -69603091 - salt + mix;
				StringBuilder formatBuilder = new StringBuilder();
				int formatChar = 2083138616 ^ salt ^ mix;
				formatBuilder.Append((char)((byte)formatChar));
				text = value.ToString(formatBuilder.ToString());
			}
			// With flag2 set, the string is neither interned nor cached, so each call decodes it
			// again.
			if (!flag2)
			{
				text = string.Intern(text);
				StringTable.cache.Store(num, text);
				// Once the cache holds a set number of entries, the reader and keys are released;
				// a later miss goes through first-use setup again.
				if (StringTable.cache.GetCount() == -69601398 - salt + mix)
				{
					StringTable.reader.Close();
					StringTable.reader = null;
					StringTable.publicKeyToken = null;
					StringTable.sharedKey = null;
				}
			}
			return text;
		}
	}
}
