/*
 * Declares protobuf-net contracts for login, registration and account messages, each a class named
 * data in its own namespace. Scalar fields are optional strings, ints or longs whose default
 * values are left off the wire, and sdkparams is a repeated string field. Field numbers, not
 * names, identify values on the wire, so one name can sit at different numbers in different
 * messages: platfrom is field 5 in A_Login, 1 in A_SwitchBindAccount and 2 in A_AccountBind.
 * Changing a number breaks decoding on the other side, whereas a newly added number is kept in the
 * extension object by code that does not know it.
 */
using System;
using System.Collections.Generic;

using ProtoBuf;

namespace c2a.A_Login
{

    /// <summary>
    /// Eight optional string fields numbered 1 to 8; a login filled in with only username and
    /// authcode writes just tags 0A and 12, each with its length and bytes.
    /// </summary>
    [global::System.Serializable, ProtoBuf.ProtoContract(Name = @"data")]
    public class data : ProtoBuf.IExtensible
    {
        private string _username = "";
        /// <summary>
        /// Strings start as "" rather than null, so reading a field that was not sent gives an
        /// empty string, and an empty value equal to the DefaultValue is skipped when writing.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"username", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string username
        {
            get { return _username; }
            set { _username = value; }
        }
        private string _authcode = "";
        /// <summary>
        /// authcode at field 2 uses tag 12; a value longer than 127 bytes needs a two-byte length,
        /// so 200 bytes are preceded by 12 C8 01.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"authcode", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string authcode
        {
            get { return _authcode; }
            set { _authcode = value; }
        }
        private string _hostname = "";
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"hostname", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string hostname
        {
            get { return _hostname; }
            set { _hostname = value; }
        }

        private string _mac = "";
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"mac", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string mac
        {
            get { return _mac; }
            set { _mac = value; }
        }


        private string _platfrom = "";
        /// <summary>
        /// Spelled platfrom in both the property and the Name; the binary form carries only field
        /// number 5.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"platfrom", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string platfrom
        {
            get { return _platfrom; }
            set { _platfrom = value; }
        }

        private string _chargePlatform = "";
        /// <summary>
        /// chargePlatform sits at field 6, next to platfrom at 5; the two are separate strings, and
        /// neither takes its value from the other.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"chargePlatform", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string chargePlatform
        {
            get { return _chargePlatform; }
            set { _chargePlatform = value; }
        }


        private string _clientIP = "";
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"clientIP", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string clientIP
        {
            get { return _clientIP; }
            set { _clientIP = value; }
        }

        private string _nation = "";
        /// <summary>
        /// Field 8 is the highest here; a new field needs a number never used before, because
        /// reusing a number makes older data decode into the wrong member.
        /// </summary>
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"nation", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string nation
        {
            get { return _nation; }
            set { _nation = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Unknown fields read from a newer sender are kept in extensionObject and written back
        /// out, so passing a message along does not lose them.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

}
namespace c2a.A_UserRegistration
{
    /// <summary>
    /// Fields 1 to 4 match the first four of A_Login in name, number and type, so those fields
    /// encode to the same bytes in both messages.
    /// </summary>
    [global::System.Serializable, ProtoBuf.ProtoContract(Name = @"data")]
    public class data : ProtoBuf.IExtensible
    {
        private string _username = "";
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"username", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string username
        {
            get { return _username; }
            set { _username = value; }
        }
        private string _authcode = "";
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"authcode", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string authcode
        {
            get { return _authcode; }
            set { _authcode = value; }
        }
        private string _hostname = "";
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"hostname", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string hostname
        {
            get { return _hostname; }
            set { _hostname = value; }
        }
        private string _mac = "";
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"mac", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string mac
        {
            get { return _mac; }
            set { _mac = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

}
namespace c2a.A_UsernameCheck
{
    /// <summary>
    /// A single string at field 1; an empty username produces a zero-byte message.
    /// </summary>
    [global::System.Serializable, ProtoBuf.ProtoContract(Name = @"data")]
    public class data : ProtoBuf.IExtensible
    {
        private string _username = "";
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"username", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string username
        {
            get { return _username; }
            set { _username = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

}
namespace c2a.A_SwitchBindAccount
{
    [global::System.Serializable, ProtoBuf.ProtoContract(Name = @"data")]
    public class data : ProtoBuf.IExtensible
    {
        private string _platfrom = "";
        /// <summary>
        /// Here platfrom is field 1, so its tag is 0A rather than the 2A it has in A_Login.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"platfrom", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string platfrom
        {
            get { return _platfrom; }
            set { _platfrom = value; }
        }
        /// <summary>
        /// Readonly with only a getter: protobuf-net fills the existing list by adding items on
        /// read, and other code can clear it or add to it but not replace it.
        /// </summary>
        private readonly System.Collections.Generic.List<string> _sdkparams = new System.Collections.Generic.List<string>();
        /// <summary>
        /// A repeated string field: each element gets its own tag-12 entry, so ["a","b"] writes 12
        /// 01 61 12 01 62, and an empty list writes nothing.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name = @"sdkparams", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public System.Collections.Generic.List<string> sdkparams
        {
            // Returns the same list instance every time, so reusing an instance requires clearing
            // it first, or earlier entries are sent again.
            get { return _sdkparams; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

}
namespace c2a.A_AccountBind
{
    /// <summary>
    /// Mixes strings, a repeated list and four integers; fields 4 and 5 are longs, 6 and 7 are
    /// ints, and all four are written as plain varints.
    /// </summary>
    [global::System.Serializable, ProtoBuf.ProtoContract(Name = @"data")]
    public class data : ProtoBuf.IExtensible
    {
        private string _deviceid = "";
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"deviceid", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string deviceid
        {
            get { return _deviceid; }
            set { _deviceid = value; }
        }
        private string _platfrom = "";
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"platfrom", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string platfrom
        {
            get { return _platfrom; }
            set { _platfrom = value; }
        }
        private readonly System.Collections.Generic.List<string> _sdkparams = new System.Collections.Generic.List<string>();
        /// <summary>
        /// Here sdkparams is field 3, so its entries use tag 1A instead of the 12 they have in
        /// A_SwitchBindAccount.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, Name = @"sdkparams", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public System.Collections.Generic.List<string> sdkparams
        {
            get { return _sdkparams; }
        }
        private long _uid = default(long);
        /// <summary>
        /// A long written as TwosComplement: 1 encodes as 20 01, any negative value takes ten
        /// bytes, and 0 matches the default and is omitted.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(long))]
        public long uid
        {
            get { return _uid; }
            set { _uid = value; }
        }
        private long _cid = default(long);
        /// <summary>
        /// cid at field 5 has tag 28 and uses the same long encoding as uid.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"cid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(long))]
        public long cid
        {
            get { return _cid; }
            set { _cid = value; }
        }
        private int _pid = default(int);
        /// <summary>
        /// Fields 6 and 7 are ints while 4 and 5 are longs; all four share wire type 0, so only the
        /// declared type fixes the range a value may take.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"pid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int pid
        {
            get { return _pid; }
            set { _pid = value; }
        }
        private int _sid = default(int);
        /// <summary>
        /// sid at field 7 has tag 38; 7 is the highest number in this message, so a new field would
        /// take 8 or above.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"sid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int sid
        {
            get { return _sid; }
            set { _sid = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

}
namespace c2a.A_AccountUnbind
{
    /// <summary>
    /// Holds only deviceid and platfrom, at the same numbers 1 and 2 as in A_AccountBind, so those
    /// two fields encode identically in both messages.
    /// </summary>
    [global::System.Serializable, ProtoBuf.ProtoContract(Name = @"data")]
    public class data : ProtoBuf.IExtensible
    {
        private string _deviceid = "";
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"deviceid", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string deviceid
        {
            get { return _deviceid; }
            set { _deviceid = value; }
        }
        private string _platfrom = "";
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"platfrom", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string platfrom
        {
            get { return _platfrom; }
            set { _platfrom = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

}
namespace c2a.A_AccountMoveIn
{
    /// <summary>
    /// Two strings at fields 1 and 2, each sent as length-prefixed UTF-8 text.
    /// </summary>
    [global::System.Serializable, ProtoBuf.ProtoContract(Name = @"data")]
    public class data : ProtoBuf.IExtensible
    {
        private string _account = "";
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"account", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string account
        {
            get { return _account; }
            set { _account = value; }
        }
        private string _pwd = "";
        /// <summary>
        /// pwd at field 2 has tag 12 and follows the same default and omission rule as account.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"pwd", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string pwd
        {
            get { return _pwd; }
            set { _pwd = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

}
namespace c2a.A_QueryAccountBindInfo
{
    /// <summary>
    /// A single deviceid at field 1, the same number it holds in A_AccountBind and A_AccountUnbind.
    /// </summary>
    [global::System.Serializable, ProtoBuf.ProtoContract(Name = @"data")]
    public class data : ProtoBuf.IExtensible
    {
        private string _deviceid = "";
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"deviceid", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string deviceid
        {
            get { return _deviceid; }
            set { _deviceid = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

}
namespace c2a.A_AccountRemove
{
    /// <summary>
    /// account is at field 1, as in A_AccountMoveIn, and platfrom is at field 2, as in
    /// A_AccountUnbind.
    /// </summary>
    [global::System.Serializable, ProtoBuf.ProtoContract(Name = @"data")]
    public class data : ProtoBuf.IExtensible
    {
        private string _account = "";
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"account", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string account
        {
            get { return _account; }
            set { _account = value; }
        }
        private string _platfrom = "";
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"platfrom", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string platfrom
        {
            get { return _platfrom; }
            set { _platfrom = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
