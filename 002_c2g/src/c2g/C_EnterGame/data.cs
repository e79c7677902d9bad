/*
 * Holds eight optional fields, seven strings and the int uid, numbered 1 to 8 in the order they
 * are declared. protobuf-net writes a field only when its value differs from the declared default,
 * so a new instance with nothing set encodes to an empty message.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace c2g.C_EnterGame
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="data")]
	public class data : global::ProtoBuf.IExtensible
	{
		public data() {}

		/// <summary>
		/// The strings start as "" rather than null, matching their DefaultValue, so a decoded
		/// message that lacks the field leaves "" here. DataFormat.Default writes a string as a
		/// length prefix followed by its UTF-8 bytes.
		/// </summary>
		private string _username = "";
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="username", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string username
		{
			get { return _username; }
			set { _username = value; }
		}

		/// <summary>
		/// The only numeric field; a uid of 0 is treated as absent on the wire.
		/// </summary>
		private int _uid = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int uid
		{
			get { return _uid; }
			set { _uid = value; }
		}

		/// <summary>
		/// The field numbers form the wire contract: renumbering a member breaks decoding by a peer
		/// that still uses the old numbers.
		/// </summary>
		private string _sessionCode = "";
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="sessionCode", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string sessionCode
		{
			get { return _sessionCode; }
			set { _sessionCode = value; }
		}

		/// <summary>
		/// With field number 4 and wire type 2, the tag byte is (4 &lt;&lt; 3) | 2 = 34, followed
		/// by the byte length and then the UTF-8 bytes.
		/// </summary>
		private string _denvo = "";
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="denvo", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string denvo
		{
			get { return _denvo; }
			set { _denvo = value; }
		}

		private string _os = "";
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name="os", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string os
		{
			get { return _os; }
			set { _os = value; }
		}

		private string _platform = "";
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name="platform", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string platform
		{
			get { return _platform; }
			set { _platform = value; }
		}

		private string _version = "";
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name="version", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string version
		{
			get { return _version; }
			set { _version = value; }
		}

		/// <summary>
		/// Field 8 is the last one declared; any higher-numbered field sent by a peer goes into the
		/// extension store below.
		/// </summary>
		private string _device = "";
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name="device", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string device
		{
			get { return _device; }
			set { _device = value; }
		}

		/// <summary>
		/// Unknown fields captured here are written back out when the instance is serialized again.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
