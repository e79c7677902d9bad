/*
 * A protobuf-net message named data with five optional ints under tags 1 to 5: crystal, vipLv,
 * remain, expire and status. Each is written only when nonzero, so a reader cannot tell a zero
 * from an omitted field. Any unknown tags met while reading are kept in the extension object and
 * go out again on the next write.
 */
#pragma warning disable CS1591, CS0612, CS3021

namespace c2g.S_PreRechargeGiftInfo
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"data")]
    public class data : global::ProtoBuf.IExtensible
    {
        private int _crystal;
        /// <summary>
        /// Fields are matched on the wire by tag number, not by name, so renumbering this 1 stops
        /// messages from the other side decoding into crystal.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"crystal", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int crystal
        {
            get { return _crystal; }
            set { _crystal = value; }
        }
        private int _vipLv;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"vipLv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int vipLv
        {
            get { return _vipLv; }
            set { _vipLv = value; }
        }
        private int _remain;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"remain", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int remain
        {
            get { return _remain; }
            set { _remain = value; }
        }
        private int _expire;
        /// <summary>
        /// expire is a 32-bit int, so it cannot hold a value above 2,147,483,647.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"expire", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int expire
        {
            get { return _expire; }
            set { _expire = value; }
        }
        private int _status;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int status
        {
            get { return _status; }
            set { _status = value; }
        }
        /// <summary>
        /// Stays null until protobuf-net calls GetExtensionObject with createIfMissing true, which
        /// it does when it reads a tag this class does not declare.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}

#pragma warning restore CS1591, CS0612, CS3021
