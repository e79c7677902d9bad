/*
 * Defines a protobuf-net message with a repeated integer field 1, plus an extension store that
 * keeps unknown fields through a round trip.
 */
namespace c2g.S_BattleTeam
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
    public class data : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        private readonly global::System.Collections.Generic.List<int> _members = new global::System.Collections.Generic.List<int>();
        /// <summary>
        /// TwosComplement writes each value as a plain varint, so a negative value takes ten bytes;
        /// with no setter, deserialization adds to this existing list.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name=@"members", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> members
        {
            get { return _members; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
