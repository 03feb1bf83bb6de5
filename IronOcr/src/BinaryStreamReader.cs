/*
 * Reads little-endian numbers, decimals, length-prefixed strings and characters from a ByteSource,
 * decoding text with one Decoder from the chosen encoding, which is UTF-8 through the public
 * constructor. FillBuffer gathers fixed-size values into the shared buffer. Strings and characters
 * are read in chunks of at most 128 bytes through charBytes. Because the decoder and the buffers
 * persist across calls, a multibyte character split between reads is completed by the next decode.
 * After Close or Dispose every field is null, and methods that call EnsureOpen then throw.
 */
using System;
using System.IO;
using System.Text;

internal sealed class BinaryStreamReader : IDisposable
{
	private ByteSource source;

	/// <summary>
	/// Scratch space for fixed-size reads; only the first count bytes from the latest FillBuffer
	/// are meaningful.
	/// </summary>
	private byte[] buffer;

	private Decoder decoder;

	/// <summary>
	/// Allocated on first use as a 128-byte chunk shared by ReadString, InternalReadChars and
	/// ReadOneChar.
	/// </summary>
	private byte[] charBytes;

	private char[] singleChar;

	/// <summary>
	/// Holds the chars decoded from one 128-byte chunk; its length, maxCharsSize, is the encoding's
	/// upper bound for that chunk, so GetChars cannot overflow it.
	/// </summary>
	private char[] charBuffer;

	private int maxCharsSize;

	/// <summary>
	/// True only for UnicodeEncoding, where each char takes two bytes; it doubles the byte requests
	/// in InternalReadChars and ReadOneChar.
	/// </summary>
	private bool twoBytesPerChar;

	private bool directAccess;

	public BinaryStreamReader(ByteSource input) : this(input, new UTF8Encoding())
	{
	}

	private BinaryStreamReader(ByteSource input, Encoding encoding)
	{
		if (input == null)
		{
			throw new ArgumentNullException();
		}
		if (encoding == null)
		{
			throw new ArgumentNullException();
		}
		if (!input.ud())
		{
			throw new ArgumentException();
		}
		this.source = input;
		this.decoder = encoding.GetDecoder();
		this.maxCharsSize = encoding.GetMaxCharCount(128);
		// For UTF-8, GetMaxByteCount(1) is below 16, so this floor makes the buffer 16 bytes,
		// which is enough for ReadDecimal.
		int maxByteCount = encoding.GetMaxByteCount(1);
		if (maxByteCount < 16)
		{
			maxByteCount = 16;
		}
		this.buffer = new byte[maxByteCount];
		this.charBuffer = null;
		this.charBytes = null;
		this.twoBytesPerChar = (encoding is UnicodeEncoding);
		this.directAccess = (this.source != null);
	}

	public ByteSource GetSource()
	{
		return this.source;
	}

	public void Close()
	{
		this.Dispose(true);
	}

	private void Dispose(bool disposing)
	{
		if (disposing)
		{
			// The field is cleared before amn() is called, so a second Close or Dispose finds null
			// and skips that call.
			ByteSource byteSource = this.source;
			this.source = null;
			if (byteSource != null)
			{
				byteSource.amn();
			}
		}
		this.source = null;
		this.buffer = null;
		this.decoder = null;
		this.charBytes = null;
		this.singleChar = null;
		this.charBuffer = null;
	}

	void IDisposable.Dispose()
	{
		this.Dispose(true);
	}

	/// <summary>
	/// When ue() is false this returns -1 without reading; otherwise the value amt() gave before
	/// the read is handed back to ud afterwards.
	/// </summary>
	public int PeekChar()
	{
		this.EnsureOpen();
		if (!this.source.ue())
		{
			return -1;
		}
		long position = this.source.amt();
		int result = this.ReadCharValue();
		this.source.ud(position);
		return result;
	}

	public int ReadCharValue()
	{
		this.EnsureOpen();
		return this.ReadOneChar();
	}

	public bool ReadBoolean()
	{
		this.FillBuffer(1);
		// Any nonzero byte reads as true.
		return this.buffer[0] > 0;
	}

	public byte ReadByte()
	{
		this.EnsureOpen();
		// A result of -1 from amv() throws instead of being returned.
		int num = this.source.amv();
		if (num == -1)
		{
			throw new Exception();
		}
		return (byte)num;
	}

	public sbyte ReadSByte()
	{
		this.FillBuffer(1);
		return (sbyte)this.buffer[0];
	}

	public char ReadCharacter()
	{
		int num = this.ReadCharValue();
		if (num == -1)
		{
			throw new Exception();
		}
		return (char)num;
	}

	public short ReadInt16()
	{
		this.FillBuffer(2);
		// Little-endian: the bytes 34 12 give 0x1234, which is 4660.
		return (short)(((int)this.buffer[0]) | ((int)this.buffer[1] << 8));
	}

	public ushort ReadUInt16()
	{
		this.FillBuffer(2);
		return (ushort)(((int)this.buffer[0]) | ((int)this.buffer[1] << 8));
	}

	/// <summary>
	/// Returns uint despite its name: the bytes FF FF FF FF give 4294967295, not -1.
	/// </summary>
	public uint ReadInt32()
	{
		this.FillBuffer(4);
		return (uint)(((int)this.buffer[0] | (int)this.buffer[1] << 8 | (int)this.buffer[2] << 16 | (int)this.buffer[3] << 24));
	}

	public long ReadInt64()
	{
		this.FillBuffer(8);
		uint low = (uint)((int)this.buffer[0] | (int)this.buffer[1] << 8 | (int)this.buffer[2] << 16 | (int)this.buffer[3] << 24);
		uint high = (uint)((int)this.buffer[4] | (int)this.buffer[5] << 8 | (int)this.buffer[6] << 16 | (int)this.buffer[7] << 24);
		// The high word is widened to ulong before the shift so that its 32 bits survive.
		return (long)((ulong)high << 32 | (ulong)low);
	}

	public ulong ReadUInt64()
	{
		this.FillBuffer(8);
		uint low = (uint)((int)this.buffer[0] | (int)this.buffer[1] << 8 | (int)this.buffer[2] << 16 | (int)this.buffer[3] << 24);
		uint high = (uint)((int)this.buffer[4] | (int)this.buffer[5] << 8 | (int)this.buffer[6] << 16 | (int)this.buffer[7] << 24);
		return (ulong)high << 32 | (ulong)low;
	}

	private BinaryReader CreateBufferReader(int count)
	{
		this.FillBuffer(count);
		// The MemoryStream wraps only the first count bytes of buffer, so the value must be read
		// before the next FillBuffer overwrites them.
		return new BinaryReader(new MemoryStream(this.buffer, 0, count, false));
	}

	public float ReadFloat()
	{
		BinaryReader binaryReader = this.CreateBufferReader(4);
		float result = binaryReader.ReadSingle();
		binaryReader.Close();
		return result;
	}

	public double ReadDouble()
	{
		BinaryReader binaryReader = this.CreateBufferReader(8);
		double result = binaryReader.ReadDouble();
		binaryReader.Close();
		return result;
	}

	private static decimal CreateDecimal(int low, int middle, int high, int flags)
	{
		// Bit 31 of flags is the sign and bits 16 to 23 are the scale; flags 0x80020000 with low
		// 12345 give -123.45.
		bool isNegative = (flags & int.MinValue) != 0;
		byte scale = (byte)(flags >> 16);
		return new decimal(low, middle, high, isNegative, scale);
	}

	/// <summary>
	/// Expects at least 16 bytes holding low, middle, high and flags in that order, each
	/// little-endian, which is the layout of decimal.GetBits.
	/// </summary>
	internal static decimal DecimalFromBytes(byte[] bytes)
	{
		int low = (int)(bytes[0] | bytes[1] << 8 | bytes[2] << 16 | bytes[3] << 24);
		int middle = (int)(bytes[4] | bytes[5] << 8 | bytes[6] << 16 | bytes[7] << 24);
		int high = (int)(bytes[8] | bytes[9] << 8 | bytes[10] << 16 | bytes[11] << 24);
		int flags = (int)(bytes[12] | bytes[13] << 8 | bytes[14] << 16 | bytes[15] << 24);
		return BinaryStreamReader.CreateDecimal(low, middle, high, flags);
	}

	public decimal ReadDecimal()
	{
		this.FillBuffer(16);
		return BinaryStreamReader.DecimalFromBytes(this.buffer);
	}

	public string ReadString()
	{
		this.EnsureOpen();
		int num = -1;
		// The prefix counts encoded bytes, not characters.
		num = this.Read7BitEncodedInt();
		// A fifth prefix byte can set the sign bit, which yields a negative length.
		if (num < 0)
		{
			throw new IOException();
		}
		if (num == 0)
		{
			return string.Empty;
		}
		if (this.charBytes == null)
		{
			this.charBytes = new byte[128];
		}
		if (this.charBuffer == null)
		{
			this.charBuffer = new char[this.maxCharsSize];
		}
		StringBuilder stringBuilder = null;
		int position = 0;
		do
		{
			// Each pass reads at most 128 bytes, so a 300-byte string takes passes of 128, 128 and
			// 44.
			int count = (num - position > 128) ? 128 : (num - position);
			int bytesRead = this.source.ud(this.charBytes, 0, count);
			if (bytesRead == 0)
			{
				throw new Exception();
			}
			int charsRead = this.decoder.GetChars(this.charBytes, 0, bytesRead, this.charBuffer, 0);
			// When the first pass holds the whole string, it is returned directly without a
			// StringBuilder.
			if (position == 0 && bytesRead == num)
			{
				return new string(this.charBuffer, 0, charsRead);
			}
			if (stringBuilder == null)
			{
				// The capacity is the byte count, which for UTF-8 is at least the char count.
				stringBuilder = new StringBuilder(num);
			}
			stringBuilder.Append(this.charBuffer, 0, charsRead);
			position += bytesRead;
		}
		while (position < num);
		return stringBuilder.ToString();
	}

	public int ReadChars(char[] chars, int index, int count)
	{
		if (chars == null)
		{
			throw new ArgumentNullException(y.gm(2127594756), y.gm(2127594771));
		}
		if (index < 0)
		{
			throw new ArgumentOutOfRangeException();
		}
		if (count < 0)
		{
			throw new ArgumentOutOfRangeException();
		}
		if (chars.Length - index < count)
		{
			throw new ArgumentException();
		}
		this.EnsureOpen();
		return this.InternalReadChars(chars, index, count);
	}

	private int InternalReadChars(char[] chars, int index, int count)
	{
		int charsRead = 0;
		int bytesToRead = 0;
		// remaining counts the chars still to be stored. The method returns how many chars it
		// stored: count when the array is filled, or fewer when a read returns zero bytes.
		int remaining = count;
		if (this.charBytes == null)
		{
			this.charBytes = new byte[128];
		}
		while (remaining > 0)
		{
			// Asks for one byte per char still needed (two for UTF-16), capped at 128. Multibyte
			// UTF-8 chars decode to fewer chars than bytes, so the loop simply runs again.
			bytesToRead = remaining;
			if (this.twoBytesPerChar)
			{
				bytesToRead <<= 1;
			}
			if (bytesToRead > 128)
			{
				bytesToRead = 128;
			}
			if (this.directAccess)
			{
				ByteSource byteSource = this.source;
				// amp() is read before amw() is called, and that earlier value is the start index
				// passed to GetChars over amo().
				int offset = byteSource.amp();
				bytesToRead = byteSource.amw(bytesToRead);
				if (bytesToRead == 0)
				{
					return count - remaining;
				}
				charsRead = this.decoder.GetChars(byteSource.amo(), offset, bytesToRead, chars, index);
			}
			else
			{
				bytesToRead = this.source.ud(this.charBytes, 0, bytesToRead);
				if (bytesToRead == 0)
				{
					return count - remaining;
				}
				charsRead = this.decoder.GetChars(this.charBytes, 0, bytesToRead, chars, index);
			}
			remaining -= charsRead;
			index += charsRead;
		}
		return count;
	}

	/// <summary>
	/// Feeds the decoder one byte at a time (two for UTF-16) until it yields a char. UTF-8 'é' is
	/// C3 A9, so the first pass decodes nothing and the second pass yields one char.
	/// </summary>
	private int ReadOneChar()
	{
		int charsRead = 0;
		int byteCount = 0;
		long position = 0L;
		position = (position = 0L);
		// position stays 0 when ue() is false; it is used only in the error path below.
		if (this.source.ue())
		{
			position = this.source.amt();
		}
		if (this.charBytes == null)
		{
			this.charBytes = new byte[128];
		}
		if (this.singleChar == null)
		{
			this.singleChar = new char[1];
		}
		while (charsRead == 0)
		{
			byteCount = (this.twoBytesPerChar ? 2 : 1);
			int value = this.source.amv();
			this.charBytes[0] = (byte)value;
			if (value == -1)
			{
				byteCount = 0;
			}
			// With two-byte chars, an odd trailing byte is decoded on its own.
			if (byteCount == 2)
			{
				value = this.source.amv();
				this.charBytes[1] = (byte)value;
				if (value == -1)
				{
					byteCount = 1;
				}
			}
			if (byteCount == 0)
			{
				return -1;
			}
			try
			{
				charsRead = this.decoder.GetChars(this.charBytes, 0, byteCount, this.singleChar, 0);
			}
			catch
			{
				// On a decoder error, ud receives the difference between the starting amt() and
				// the current amt(), relative to SeekOrigin.Current, and then the error is
				// rethrown.
				if (this.source.ue())
				{
					this.source.ud(position - this.source.amt(), SeekOrigin.Current);
				}
				throw;
			}
		}
		if (charsRead == 0)
		{
			return -1;
		}
		return (int)this.singleChar[0];
	}

	public char[] ReadCharArray(int count)
	{
		this.EnsureOpen();
		if (count < 0)
		{
			throw new ArgumentOutOfRangeException();
		}
		char[] array = new char[count];
		int num = this.InternalReadChars(array, 0, count);
		if (num != count)
		{
			char[] array2 = new char[num];
			// BlockCopy counts bytes, so num chars need 2 * num bytes.
			Buffer.BlockCopy(array, 0, array2, 0, 2 * num);
			array = array2;
		}
		return array;
	}

	public int ReadBytes(byte[] bytes, int index, int count)
	{
		if (bytes == null)
		{
			throw new ArgumentNullException();
		}
		if (index < 0)
		{
			throw new ArgumentOutOfRangeException();
		}
		if (count < 0)
		{
			throw new ArgumentOutOfRangeException();
		}
		if (bytes.Length - index < count)
		{
			throw new ArgumentException();
		}
		this.EnsureOpen();
		return this.source.ud(bytes, index, count);
	}

	private void EnsureOpen()
	{
		if (this.source == null)
		{
			throw new Exception();
		}
	}

	public byte[] ReadBytesUpTo(int count)
	{
		if (count < 0)
		{
			throw new ArgumentOutOfRangeException();
		}
		this.EnsureOpen();
		byte[] array = new byte[count];
		int num = 0;
		// Each pass asks only for what is still missing, and a zero-byte read ends the loop early:
		// asking for 10 bytes when 6 arrive and then 0 returns a 6-byte array.
		do
		{
			int bytesRead = this.source.ud(array, num, count);
			if (bytesRead == 0)
			{
				break;
			}
			num += bytesRead;
			count -= bytesRead;
		}
		while (count > 0);
		if (num != array.Length)
		{
			byte[] array2 = new byte[num];
			Buffer.BlockCopy(array, 0, array2, 0, num);
			array = array2;
		}
		return array;
	}

	private void FillBuffer(int count)
	{
		this.EnsureOpen();
		int offset = 0;
		int bytesRead = 0;
		// A single byte goes through amv(), where -1 throws. Larger counts loop until exactly
		// count bytes are in buffer and throw on a zero-byte read.
		if (count == 1)
		{
			bytesRead = this.source.amv();
			if (bytesRead == -1)
			{
				throw new Exception();
			}
			this.buffer[0] = (byte)bytesRead;
			return;
		}
		else
		{
			do
			{
				bytesRead = this.source.ud(this.buffer, offset, count - offset);
				if (bytesRead == 0)
				{
					throw new Exception();
				}
				offset += bytesRead;
			}
			while (offset < count);
			return;
		}
	}

	/// <summary>
	/// Each byte carries seven value bits, least significant group first, with the high bit set
	/// while more bytes follow: AC 02 gives 0x2C | 2 &lt;&lt; 7 = 300.
	/// </summary>
	internal int Read7BitEncodedInt()
	{
		int result = 0;
		int shift = 0;
		byte b;
		do
		{
			// At most five bytes are allowed; a continuation bit on the fifth byte leads to this
			// FormatException.
			if (shift == 35)
			{
				throw new FormatException();
			}
			b = this.ReadByte();
			result |= (int)(b & 127) << shift;
			shift += 7;
		}
		while ((b & 128) != 0);
		return result;
	}

	public int ReadBigEndianInt32()
	{
		if (this.directAccess)
		{
			return this.source.ug();
		}
		this.FillBuffer(4);
		// This path puts buffer[0] in the lowest position, the same byte order as ReadInt32, but
		// returns an int.
		return (int)this.buffer[0] | (int)this.buffer[3] << 24 | (int)this.buffer[2] << 16 | (int)this.buffer[1] << 8;
	}
}
