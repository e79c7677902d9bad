/*
 * A protobuf-net message named data with four optional ints under tags 1 to 4: buyTimes and three
 * durations in seconds. Each value is written only when nonzero. Because these are 32-bit ints,
 * the largest span any of them can hold is 2,147,483,647 seconds, about 68 years.
 */
#pragma warning disable CS1591, CS0612, CS3021

namespace c2g.S_QueryActivityRefreshInfo
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"data")]
    public class data : global::ProtoBuf.IExtensible
    {
        private int _buyTimes;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"buyTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int buyTimes
        {
            get { return _buyTimes; }
            set { _buyTimes = value; }
        }
        private int _nextRefeshTimeRemainSec;
        /// <summary>
        /// The name is spelled nextRefeshTimeRemainSec, both in code and in the wire Name string,
        /// so a lookup by name must use that spelling.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"nextRefeshTimeRemainSec", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int nextRefeshTimeRemainSec
        {
            get { return _nextRefeshTimeRemainSec; }
            set { _nextRefeshTimeRemainSec = value; }
        }
        private int _fullActivityRemainTimeSec;
        /// <summary>
        /// A remaining time of 0 is not written, so an ended span and an unsent field both read as
        /// 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"fullActivityRemainTimeSec", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int fullActivityRemainTimeSec
        {
            get { return _fullActivityRemainTimeSec; }
            set { _fullActivityRemainTimeSec = value; }
        }
        private int _refreshInternalSec;
        /// <summary>
        /// Negative values are legal for this int, but each one takes ten bytes as a TwosComplement
        /// varint.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"refreshInternalSec", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int refreshInternalSec
        {
            get { return _refreshInternalSec; }
            set { _refreshInternalSec = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}

#pragma warning restore CS1591, CS0612, CS3021
