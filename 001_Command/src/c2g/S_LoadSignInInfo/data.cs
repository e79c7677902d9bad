/*
 * Defines a protobuf-net message contract named "data" with four optional int32 values under field
 * numbers 1 to 4. Its public properties pass through to private backing fields, and an extension
 * store keeps any fields it does not declare.
 */
using System;
using ProtoBuf;

namespace c2g.S_LoadSignInInfo
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
    public class data : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Keeps incoming fields whose tags match none of the four declared ones, so they can be
        /// written back out; it is created only when needed.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;

        /// <summary>
        /// With IsRequired false and a DefaultValue of 0, protobuf-net may leave out a value of 0
        /// when writing, so a reader sees 0 either way. TwosComplement writes a plain varint, which
        /// takes ten bytes for a negative value.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"signInCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
        public int signInCount
        {
            get { return _signInCount; }
            set { _signInCount = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"isVipRewardPickedUp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
        public int isVipRewardPickedUp
        {
            get { return _isVipRewardPickedUp; }
            set { _isVipRewardPickedUp = value; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"isCardPickedUp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
        public int isCardPickedUp
        {
            get { return _isCardPickedUp; }
            set { _isCardPickedUp = value; }
        }

        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"isSignIned", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
        public int isSignIned
        {
            get { return _isSignIned; }
            set { _isSignIned = value; }
        }

        /// <summary>
        /// Passes the field by ref so that Extensible can create and store the object when
        /// createIfMissing is true.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

        private int _signInCount;
        private int _isVipRewardPickedUp;
        private int _isCardPickedUp;
        private int _isSignIned;
    }
}
