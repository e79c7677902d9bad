using System;

public static class StringHelper
{
    /// <summary>
    /// Reads a hex string, two digits a byte ("0aff" gives 0x0a, 0xff).
    /// </summary>
    public static byte[] hex2buf(string _hex)
    {
        byte[] buf = new byte[_hex.Length / 2];
        for (int i = 0; i < buf.Length; i++)
            buf[i] = Convert.ToByte(_hex.Substring(i * 2, 2), 16);
        return buf;
    }
}
