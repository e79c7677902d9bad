/*
 * Defines the protobuf-net message data with a required result enum ret in field 1 and an optional
 * int activity in field 2, both encoded as varints; unknown fields survive in the extension
 * object.
 */
using System;
using ProtoBuf;

namespace c2g
{
    namespace S_OpenActivityPanel
    {
        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
        public partial class data : global::ProtoBuf.IExtensible
        {
            /// <summary>
            /// Has no initializer, so a new instance holds the enum's zero value, and IsRequired
            /// makes that value go on the wire anyway.
            /// </summary>
            private global::core.ProtoEnum.GeneralErrorResult _ret;
            [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ret", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
            public global::core.ProtoEnum.GeneralErrorResult ret
            {
                get { return _ret; }
                set { _ret = value; }
            }
            private int _activity = default(int);
            /// <summary>
            /// Optional with default 0, so an activity of zero is not written and a reader cannot
            /// tell it from an absent field.
            /// </summary>
            [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"activity", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), System.ComponentModel.DefaultValue(default(int))]
            public int activity
            {
                get { return _activity; }
                set { _activity = value; }
            }
        
            ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            {
                return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
            }
            private ProtoBuf.IExtension extensionObject;
        }
    
    }
}
