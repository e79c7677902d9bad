/*
 * Callback signature for events that map between types and their serialized names.
 */
namespace ProtoBuf.Meta
{
    using System.Runtime.CompilerServices;

    public delegate void TypeFormatEventHandler(object sender, TypeFormatEventArgs args);
}
