/*
 * Defines the protobuf-net message data pairing a required result enum ret (field 1) with an
 * optional int day (field 2), both as varints.
 */
using System;
using ProtoBuf;

namespace c2g
{
    namespace S_OpenServer7DaysGetReward
    {
        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
        public partial class data : global::ProtoBuf.IExtensible
        {
            private core.ProtoEnum.GeneralErrorResult _ret;
            [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ret", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
            public core.ProtoEnum.GeneralErrorResult ret
            {
                get { return _ret; }
                set { _ret = value; }
            }
            private int _day = default(int);
            /// <summary>
            /// A day of 0 equals the declared default and is left out when writing; a negative day
            /// is still sent, costing ten bytes as a sign-extended varint.
            /// </summary>
            [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"day", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), System.ComponentModel.DefaultValue(default(int))]
            public int day
            {
                get { return _day; }
                set { _day = value; }
            }
        
            /// <summary>
            /// Lets protobuf-net fetch, and when createIfMissing is true lazily create, the buffer
            /// that holds fields this contract does not declare.
            /// </summary>
            ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            {
                return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
            }
            private ProtoBuf.IExtension extensionObject;
        }
    
    }
}
