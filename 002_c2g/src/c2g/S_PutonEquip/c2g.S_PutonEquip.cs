/*
 * A protobuf-net message named data with three optional fields: success as a bool under tag 1, and
 * two longs, sId and cardSid, under tags 2 and 3. Default values are left off the wire, so false
 * and 0 are what a reader sees for anything absent.
 */
#pragma warning disable CS1591, CS0612, CS3021

namespace c2g.S_PutonEquip
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"data")]
    public class data : global::ProtoBuf.IExtensible
    {
        private bool _success;
        /// <summary>
        /// A bool is sent as a varint of 0 or 1; false equals the default and is not written.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"success", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool success
        {
            get { return _success; }
            set { _success = value; }
        }
        private long _sId;
        /// <summary>
        /// long with TwosComplement allows ids up to 2^63-1; an id of 0 is omitted and reads the
        /// same as a missing one.
        /// </summary>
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
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}

#pragma warning restore CS1591, CS0612, CS3021
