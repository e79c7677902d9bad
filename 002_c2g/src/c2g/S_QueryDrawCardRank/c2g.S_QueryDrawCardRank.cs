/*
 * A protobuf-net message named data with a required enum ret (tag 1), a repeated list of
 * core.TDCActivityRankInfo.data ranks (tag 2), and two optional ints, myRank and myScore (tags 3
 * and 4).
 */
#pragma warning disable CS1591, CS0612, CS3021

namespace c2g.S_QueryDrawCardRank
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"data")]
    public class data : global::ProtoBuf.IExtensible
    {
        private core.ProtoEnum.GeneralErrorResult _ret;
        /// <summary>
        /// Because it is required, ret is written even when it holds the enum's zero value, unlike
        /// the optional fields below.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public core.ProtoEnum.GeneralErrorResult ret
        {
            get { return _ret; }
            set { _ret = value; }
        }
        private readonly global::System.Collections.Generic.List<core.TDCActivityRankInfo.data> _ranks = new global::System.Collections.Generic.List<core.TDCActivityRankInfo.data>();
        /// <summary>
        /// The list is readonly and never null; decoding appends each tag-2 entry in order.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name = @"ranks", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<core.TDCActivityRankInfo.data> ranks
        {
            get { return _ranks; }
        }

        private int _myRank;
        /// <summary>
        /// A rank of 0 is not written, so it cannot be told apart from a reply that omits myRank.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"myRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int myRank
        {
            get { return _myRank; }
            set { _myRank = value; }
        }
        private int _myScore;
        /// <summary>
        /// Same zero rule as myRank; a negative score would take ten bytes as a TwosComplement
        /// varint.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"myScore", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int myScore
        {
            get { return _myScore; }
            set { _myScore = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}

#pragma warning restore CS1591, CS0612, CS3021
