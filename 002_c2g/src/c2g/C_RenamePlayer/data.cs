/*
 * Defines a protobuf-net message with one optional string, newName, under tag 1, and an extension
 * store for unknown tags.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace c2g.C_RenamePlayer
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="data")]
	public class data : global::ProtoBuf.IExtensible
	{
		public data() {}

		private string _newName = "";
		/// <summary>
		/// Key 0A, then the UTF-8 byte length, then the bytes: "abc" is 0A 03 61 62 63; the empty
		/// string equals DefaultValue and is not written.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="newName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string newName
		{
			get { return _newName; }
			set { _newName = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
