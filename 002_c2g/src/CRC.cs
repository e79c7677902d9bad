/// <summary>
/// CRC-16 (polynomial 0x8005, reflected, initial value 0) of asset bundles, written in the asset
/// version table as four hex digits.
/// </summary>
public static class CRC
{
    public static string CRC16Str(byte[] _bytes)
    {
        ushort crc = 0;
        foreach (byte b in _bytes)
        {
            crc ^= b;
            for (int i = 0; i < 8; i++)
                crc = (ushort)((crc & 1) != 0 ? (crc >> 1) ^ 0xA001 : crc >> 1);
        }
        return crc.ToString("X4");
    }
}
