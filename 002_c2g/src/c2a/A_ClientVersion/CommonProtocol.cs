/*
 * Declares protobuf-net message contracts, one class named data per namespace, so callers pick a
 * message by namespace and the serializer writes only field numbers and values. Four of the eight
 * classes declare no members and encode as an empty payload unless extension data is attached; the
 * others each carry a single field numbered 1. Each class implements IExtensible, so fields it
 * does not declare survive a read followed by a write.
 */
using System;

using ProtoBuf;
namespace c2a.A_ClientVersion
{
    [global::System.Serializable, ProtoBuf.ProtoContract(Name = @"data")]
    public class data : ProtoBuf.IExtensible
    {
        private string _version = "";
        /// <summary>
        /// Field 1 is written with wire type 2 as a length-prefixed UTF-8 string; for example,
        /// "1.0" encodes as 0A 03 31 2E 30, and an empty value, which equals the DefaultValue, is
        /// left out.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"version", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string version
        {
            get { return _version; }
            set { _version = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Explicit interface member through which protobuf-net stores and fetches the unknown
        /// fields kept in extensionObject; with createIfMissing false, the serializer can skip
        /// allocating when there are none.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

}
namespace c2a.A_LoadLastLoginServerId
{
    /// <summary>
    /// No members, so an instance serializes to zero bytes; the contract only marks the message
    /// type.
    /// </summary>
    [global::System.Serializable, ProtoBuf.ProtoContract(Name = @"data")]
    public class data : ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

}
namespace c2a.A_QueryDBConstCenter
{
    [global::System.Serializable, ProtoBuf.ProtoContract(Name = @"data")]
    public class data : ProtoBuf.IExtensible
    {
        private int _version = default(int);
        /// <summary>
        /// TwosComplement writes the int as a plain varint: 300 becomes 08 AC 02, any negative
        /// value takes ten bytes, and 0 equals the default and is omitted.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int version
        {
            get { return _version; }
            set { _version = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
namespace c2a.A_ServerList
{
    [global::System.Serializable, ProtoBuf.ProtoContract(Name = @"data")]
    public class data : ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

}
namespace c2a.A_SaveLastLoginServerId
{
    [global::System.Serializable, ProtoBuf.ProtoContract(Name = @"data")]
    public class data : ProtoBuf.IExtensible
    {
        private int _id = default(int);
        /// <summary>
        /// Same int encoding as version in A_QueryDBConstCenter, with tag byte 08 for field 1, so
        /// an id of 0 is not written.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

}
namespace c2a.A_ServerInfo
{
    [global::System.Serializable, ProtoBuf.ProtoContract(Name = @"data")]
    public class data : ProtoBuf.IExtensible
    {
        private int _serverId = default(int);
        /// <summary>
        /// serverId also uses field 1; the same number in different classes does not clash, because
        /// each message is decoded against its own type.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"serverId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int serverId
        {
            get { return _serverId; }
            set { _serverId = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

}
namespace c2a.A_ServerVersion
{
    [global::System.Serializable, ProtoBuf.ProtoContract(Name = @"data")]
    public class data : ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

}
namespace c2a.A_HeartBeat
{
    /// <summary>
    /// Written with fully qualified global::ProtoBuf names but, like the other empty contracts
    /// here, declares no fields.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"data")]
    public class data : global::ProtoBuf.IExtensible
    {

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
      
    }

}
