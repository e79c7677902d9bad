/*
 * Protocol-buffer message with one string, account, on wire field 1. The extension object keeps
 * any unrecognised fields it reads, so they survive being read and written again.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace c2g.C_RoleList
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="data")]
	public class data : global::ProtoBuf.IExtensible
	{
		public data() {}

		/// <summary>
		/// Starts empty, matching the DefaultValue below, so an unset account is left off the wire.
		/// </summary>
		private string _account = "";
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="account", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string account
		{
			get { return _account; }
			set { _account = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
