/*
 * Defines the protobuf-net message data with a single optional int soulCrystal in varint field 1.
 */
using System;
using ProtoBuf;

namespace c2g
{
    namespace S_PlayerSoulCrystalChange
    {
        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
        public partial class data : global::ProtoBuf.IExtensible
        {
            private int _soulCrystal = default(int);
            /// <summary>
            /// Zero matches the default and is omitted, so a reader gets 0 when the field is
            /// absent.
            /// </summary>
            [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"soulCrystal", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), System.ComponentModel.DefaultValue(default(int))]
            public int soulCrystal
            {
                get { return _soulCrystal; }
                set { _soulCrystal = value; }
            }
        
            ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            {
                return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
            }
            /// <summary>
            /// Stays null until protobuf-net asks for it with createIfMissing set.
            /// </summary>
            private ProtoBuf.IExtension extensionObject;
        }
    
    }
}
