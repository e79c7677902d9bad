// Stand-in for the platform SDK's message packet: the Android SDK sends CommSDK a hex-encoded
// packet of named values. The SDK is not rebuilt here, so a packet parses to no protocol and no
// values; only the members that CommSDK calls.
public class Packet
{
    public int protocolId;

    public static Packet Create()
    {
        return new Packet();
    }

    public void parse(byte[] _buffer)
    {
    }

    public object this[string _key]
    {
        get { return null; }
    }
}
