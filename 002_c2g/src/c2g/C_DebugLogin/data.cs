/*
 * Carries four optional strings, userName, pid, loginPsw and param, as protobuf-net fields 1 to 4.
 * Each starts empty and is omitted from the wire while empty.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace c2g.C_DebugLogin
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="data")]
	public class data : global::ProtoBuf.IExtensible
	{
		public data() {}

		private string _userName = "";
		/// <summary>
		/// Each string is written as length-prefixed UTF-8 under its field number. Fields are
		/// matched by number, so the order of properties in this class does not change the bytes.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="userName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string userName
		{
			get { return _userName; }
			set { _userName = value; }
		}

		private string _pid = "";
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="pid", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string pid
		{
			get { return _pid; }
			set { _pid = value; }
		}

		private string _loginPsw = "";
		/// <summary>
		/// loginPsw travels as the string set here. This class applies no transformation to it.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="loginPsw", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string loginPsw
		{
			get { return _loginPsw; }
			set { _loginPsw = value; }
		}

		private string _param = "";
		/// <summary>
		/// param is one free-form string field. Any structure inside it lies outside this contract.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="param", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string param
		{
			get { return _param; }
			set { _param = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
