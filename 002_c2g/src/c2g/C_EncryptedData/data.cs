/*
 * Holds one optional byte array, content, which protobuf-net reads and writes as field 1 of a
 * message named "data"; the class only stores the value.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace c2g.C_EncryptedData
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="data")]
	public class data : global::ProtoBuf.IExtensible
	{
		public data() {}

		/// <summary>
		/// The declared default is null, so a content left unset is not written at all.
		/// </summary>
		private byte[] _content = null;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="content", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public byte[] content
		{
			get { return _content; }
			set { _content = value; }
		}

		/// <summary>
		/// Keeps fields this class does not declare, so writing a decoded message back out
		/// preserves them.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
