/*
 * Gives access to an object's extension data; the flag asks for it to be created when absent.
 */
namespace ProtoBuf
{
    public interface IExtensible
    {
        IExtension GetExtensionObject(bool createIfMissing);
    }
}
