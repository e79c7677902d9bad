/*
 * Defines the protobuf-net message data with an optional int powerCount in field 1 and a required
 * result enum res in field 2.
 */
using System;
using ProtoBuf;

namespace c2g
{
    namespace S_PickUpPower
    {
        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
        public partial class data : global::ProtoBuf.IExtensible
        {
            private int _powerCount = default(int);
            /// <summary>
            /// A zero powerCount is not sent and decodes as zero.
            /// </summary>
            [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"powerCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), System.ComponentModel.DefaultValue(default(int))]
            public int powerCount
            {
                get { return _powerCount; }
                set { _powerCount = value; }
            }
            private core.ProtoEnum.GeneralErrorResult _res;
            /// <summary>
            /// Required means res is written even at the enum's zero value, so every serialized
            /// instance carries at least this field.
            /// </summary>
            [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"res", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
            public core.ProtoEnum.GeneralErrorResult res
            {
                get { return _res; }
                set { _res = value; }
            }
        
            ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            {
                return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
            }
            private ProtoBuf.IExtension extensionObject;
        }
    
    }
}
