/*
 * A protobuf-net message named data with four optional fields: success (bool, tag 1), cardSid
 * (long, tag 2), runeId (int, tag 3) and index (int, tag 4). Zero and false are left off the wire
 * and read back as defaults.
 */
#pragma warning disable CS1591, CS0612, CS3021

namespace c2g.S_PutonRune
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"data")]
    public class data : global::ProtoBuf.IExtensible
    {
        private bool _success;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"success", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool success
        {
            get { return _success; }
            set { _success = value; }
        }
        private long _cardSid;
        /// <summary>
        /// Here cardSid is tag 2, whereas in the S_PutonEquip and S_PutonEquipSpecial messages of
        /// this document it is tag 3, so the messages are not interchangeable on the wire.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"cardSid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long cardSid
        {
            get { return _cardSid; }
            set { _cardSid = value; }
        }
        private int _runeId;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"runeId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int runeId
        {
            get { return _runeId; }
            set { _runeId = value; }
        }
        private int _index;
        /// <summary>
        /// An index of 0 is not written and decodes the same as no index at all.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int index
        {
            get { return _index; }
            set { _index = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}

#pragma warning restore CS1591, CS0612, CS3021
