/*
 * Defines the protobuf-net message data with a single optional int dreamCoin in varint field 1.
 */
using System;
using ProtoBuf;

namespace c2g
{
    namespace S_PlayerDreamCoinChange
    {
        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
        public partial class data : global::ProtoBuf.IExtensible
        {
            private int _dreamCoin = default(int);
            /// <summary>
            /// A negative dreamCoin is accepted and costs ten bytes under TwosComplement; zero is
            /// the default and is skipped.
            /// </summary>
            [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"dreamCoin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), System.ComponentModel.DefaultValue(default(int))]
            public int dreamCoin
            {
                get { return _dreamCoin; }
                set { _dreamCoin = value; }
            }
        
            ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            {
                return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
            }
            private ProtoBuf.IExtension extensionObject;
        }
    
    }
}
