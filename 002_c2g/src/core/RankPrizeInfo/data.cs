/*
 * Protobuf-net message that maps a rank range, fromRank to toRank, to a refid and a mailID, with
 * storage that keeps unknown fields through a round trip.
 */
using System;
using ProtoBuf;

namespace core.RankPrizeInfo
{

    [Serializable, ProtoContract(Name = @"data")]
    public class data : IExtensible
    {
        private int _refid;
        private int _fromRank;
        private int _toRank;
        private int _mailID;
        private IExtension extensionObject;

        public data() { }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

        /// <summary>
        /// Every member has IsRequired = true, so protobuf-net writes each value even when it is 0.
        /// The class does not check that fromRank is not greater than toRank, and how the bounds
        /// are compared is left to the code that reads them.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"refid", DataFormat = DataFormat.TwosComplement)]
        public int refid
        {
            get => _refid;
            set => _refid = value;
        }
        [ProtoMember(2, IsRequired = true, Name = @"fromRank", DataFormat = DataFormat.TwosComplement)]
        public int fromRank
        {
            get => _fromRank;
            set => _fromRank = value;
        }
        [ProtoMember(3, IsRequired = true, Name = @"toRank", DataFormat = DataFormat.TwosComplement)]
        public int toRank
        {
            get => _toRank;
            set => _toRank = value;
        }
        [ProtoMember(4, IsRequired = true, Name = @"mailID", DataFormat = DataFormat.TwosComplement)]
        public int mailID
        {
            get => _mailID;
            set => _mailID = value;
        }
    }
}
