/*
 * A protobuf-net message named data with an optional long cId under tag 1 and a repeated list of
 * core.FightReviewInfo.summary entries under tag 2.
 */
#pragma warning disable CS1591, CS0612, CS3021

namespace c2g.S_QueryArenaFightReviewList
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"data")]
    public class data : global::ProtoBuf.IExtensible
    {
        private long _cId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"cId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long cId
        {
            get { return _cId; }
            set { _cId = value; }
        }
        /// <summary>
        /// Each element is written as its own tag-2 entry, and on reading each entry is appended in
        /// order to this readonly list. The list is never null.
        /// </summary>
        private readonly global::System.Collections.Generic.List<core.FightReviewInfo.summary> _reviews = new global::System.Collections.Generic.List<core.FightReviewInfo.summary>();
        [global::ProtoBuf.ProtoMember(2, Name = @"reviews", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<core.FightReviewInfo.summary> reviews
        {
            get { return _reviews; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}

#pragma warning restore CS1591, CS0612, CS3021
