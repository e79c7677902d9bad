/*
 * Which members are serialized without explicit tags: none, all public members, or all fields.
 */
namespace ProtoBuf
{
    public enum ImplicitFields
    {
        None,
        AllPublic,
        AllFields
    }
}
