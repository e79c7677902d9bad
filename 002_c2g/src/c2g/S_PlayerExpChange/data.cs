/*
 * Defines the protobuf-net message data with two optional ints, exp in field 1 and teamLvl in
 * field 2, each written as a varint.
 */
using System;
using ProtoBuf;

namespace c2g
{
    namespace S_PlayerExpChange
    {
        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
        public partial class data : global::ProtoBuf.IExtensible
        {
            private int _exp = default(int);
            /// <summary>
            /// Zero is skipped on write, so a message holding only teamLvl carries no field 1 and
            /// exp reads back as 0.
            /// </summary>
            [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), System.ComponentModel.DefaultValue(default(int))]
            public int exp
            {
                get { return _exp; }
                set { _exp = value; }
            }
            private int _teamLvl = default(int);
            /// <summary>
            /// Set independently of exp; nothing in this class derives one from the other.
            /// </summary>
            [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"teamLvl", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), System.ComponentModel.DefaultValue(default(int))]
            public int teamLvl
            {
                get { return _teamLvl; }
                set { _teamLvl = value; }
            }
        
            ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            {
                return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
            }
            private ProtoBuf.IExtension extensionObject;
        }
    
    }
}
