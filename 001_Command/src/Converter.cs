/*
 * Converts primitive values between host byte order and big- or little-endian order, and turns
 * strings into hex digests. Each GetBigEndian and GetLittleEndian overload checks
 * BitConverter.IsLittleEndian and either returns the value unchanged or passes it to the matching
 * private swapByteOrder, which reverses its bytes. The float case reuses the int swap by
 * reinterpreting the bits.
 */
using System;

using System.Text;

public class Converter
{
	/// <summary>
	/// On a little-endian host 0x11223344 comes back as 0x44332211; on a big-endian host the value
	/// is already in the wanted order and is returned as is.
	/// </summary>
	public static int GetBigEndian(int value)
	{
		if (BitConverter.IsLittleEndian)
		{
			return swapByteOrder(value);
		}
		return value;
	}

	public static ushort GetBigEndian(ushort value)
	{
		if (BitConverter.IsLittleEndian)
		{
			return swapByteOrder(value);
		}
		return value;
	}


	public static uint GetBigEndian(uint value)
	{
		if (BitConverter.IsLittleEndian)
		{
			return swapByteOrder(value);
		}
		return value;
	}
	
	public static long GetBigEndian(long value)
	{
		if (BitConverter.IsLittleEndian)
		{
			return swapByteOrder(value);
		}
		return value;
	}
	
	public static double GetBigEndian(double value)
	{
		if (BitConverter.IsLittleEndian)
		{
			return swapByteOrder(value);
		}
		return value;
	}

	public static  float GetBigEndian(float value)
	{
		if (BitConverter.IsLittleEndian)
		{
			// Float has no swapByteOrder overload, so its four bytes are read as an int, swapped,
			// and turned back into a float holding the swapped bit pattern.
			int bits = swapByteOrder(BitConverter.ToInt32(BitConverter.GetBytes(value), 0));
			return BitConverter.ToSingle(BitConverter.GetBytes(bits), 0);
		}
		return value;
	}

	/// <summary>
	/// Mirror of GetBigEndian: the bytes are swapped only on a big-endian host.
	/// </summary>
	public static int GetLittleEndian(int value)
	{
		if (BitConverter.IsLittleEndian)
		{
			return value;
		}
		return swapByteOrder(value);
	}
	
	public static uint GetLittleEndian(uint value)
	{
		if (BitConverter.IsLittleEndian)
		{
			return value;
		}
		return swapByteOrder(value);
	}


	public static ushort GetLittleEndian(ushort value)
	{
		if (BitConverter.IsLittleEndian)
		{
			return value;
		}
		return swapByteOrder(value);
	}
	
	public static double GetLittleEndian(double value)
	{
		if (BitConverter.IsLittleEndian)
		{
			return value;
		}
		return swapByteOrder(value);
	}
	
	//===================
	
	private static int swapByteOrder(int value)
	{
		// Each term shifts one byte into its mirrored slot and masks off the rest; masking after
		// the shift also drops the sign bits that >> copies in for a negative value.
		int ret = (int)
		 (
			( 0x000000ff & value >> 24) |
			( 0x0000ff00 & value >> 8 ) |
			( 0x00ff0000 & value << 8 ) |
			( 0xff000000 & value << 24)
		 );
		return ret;

	}
	
	private static long swapByteOrder(long value)
	{
		ulong v = (ulong)value;
		ulong ret = (ulong)
		 (
			( 0x00000000000000ff & v >> 56	) |
			( 0x000000000000ff00 & v >> 40	) |
			( 0x0000000000ff0000 & v >> 24	) |
			( 0x00000000ff000000 & v >> 8	) |
			( 0x000000ff00000000 & v << 8	) |
			( 0x0000ff0000000000 & v << 24 	) |
			( 0x00ff000000000000 & v << 40 	) |
			( 0xff00000000000000 & v << 56 	)
		 );
		return (long)ret;
	}
	
	private static ushort swapByteOrder(ushort value)
	{
		return (ushort)
		 (
			( 0x00ff & value >> 8 ) |
			( 0xff00 & value << 8 )
		 );
	}
	
	private static uint swapByteOrder(uint value)
	{
		uint ret = 
		 (
			( 0x000000ff & value >> 24) |
			( 0x0000ff00 & value >> 8 ) |
			( 0x00ff0000 & value << 8 ) |
			( 0xff000000 & value << 24)
		 );
		return ret;
	}
	
	private static double swapByteOrder(double value)
	{
		// Reverses the eight stored bytes, so the result is the swapped bit pattern read back as a
		// double.
		byte[] bytes = BitConverter.GetBytes(value);
		Array.Reverse(bytes, 0, bytes.Length);
		return BitConverter.ToDouble(bytes, 0);
	}

	/// <summary>
	/// Hashes the string's bytes under Encoding.Default, so the digest of non-ASCII text depends on
	/// the platform's default encoding; returns 32 uppercase hex digits.
	/// </summary>
	public static string getMD5Hash(string input)
	{
		System.Security.Cryptography.MD5CryptoServiceProvider md5Hasher = new System.Security.Cryptography.MD5CryptoServiceProvider();
		byte[] data = md5Hasher.ComputeHash(Encoding.Default.GetBytes(input));
		System.Text.StringBuilder sBuilder = new System.Text.StringBuilder();		
		for( int i=0; i< data.Length; i++)
		{
			sBuilder.Append(data[i].ToString("X2"));
		}
		return sBuilder.ToString();
	}

	/// <summary>
	/// Same steps as getMD5Hash but returns 64 lowercase hex digits, because the format here is
	/// "x2".
	/// </summary>
	public static string getSHA256Hash( string input )
	{
		System.Security.Cryptography.SHA256 crypto = new System.Security.Cryptography.SHA256Managed();
		byte[] data = crypto.ComputeHash( Encoding.Default.GetBytes(input) );
		System.Text.StringBuilder sBuilder = new System.Text.StringBuilder();
		for ( int i=0; i< data.Length; i++ )
		{
			sBuilder.Append( data[i].ToString("x2") );
		}
		return sBuilder.ToString();
	}
}
