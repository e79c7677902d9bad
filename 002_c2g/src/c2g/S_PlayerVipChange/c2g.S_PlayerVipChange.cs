/*
 * A protobuf-net message named data with one optional int, vipLvl, under tag 1, plus an extension
 * slot that carries unknown fields through a decode and re-encode.
 */
#pragma warning disable CS1591, CS0612, CS3021

namespace c2g.S_PlayerVipChange
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"data")]
    public class data : global::ProtoBuf.IExtensible
    {
        private int _vipLvl;
        /// <summary>
        /// TwosComplement is a plain varint: a level from 0 to 127 takes one byte, a negative one
        /// takes ten, and 0 is not written at all.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"vipLvl", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int vipLvl
        {
            get { return _vipLvl; }
            set { _vipLvl = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}

#pragma warning restore CS1591, CS0612, CS3021
