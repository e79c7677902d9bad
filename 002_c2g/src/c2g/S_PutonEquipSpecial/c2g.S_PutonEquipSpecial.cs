/*
 * A protobuf-net message named data with the same first three tags and types as the S_PutonEquip
 * message in this document, namely success, sId and cardSid, plus an optional int, cellIndex,
 * under tag 4. Because tags 1 to 3 line up, those three fields decode the same way in either
 * class. Zero and false values are not written.
 */
#pragma warning disable CS1591, CS0612, CS3021

namespace c2g.S_PutonEquipSpecial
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
        private long _sId;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"sId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long sId
        {
            get { return _sId; }
            set { _sId = value; }
        }
        private long _cardSid;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"cardSid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long cardSid
        {
            get { return _cardSid; }
            set { _cardSid = value; }
        }
        private int _cellIndex;
        /// <summary>
        /// An index of 0 equals the default and is not written, so cell 0 and an absent cellIndex
        /// cannot be told apart on the wire.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"cellIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int cellIndex
        {
            get { return _cellIndex; }
            set { _cellIndex = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}

#pragma warning restore CS1591, CS0612, CS3021
