using System;
using System.Collections.Generic;
using ProtoBuf;
namespace c2g.C_EncryptedData
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="data")]
	public class data : global::ProtoBuf.IExtensible
	{
		public data() {}

		private core.EncryptedData.data _encryptedData = null;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="encryptedData", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public core.EncryptedData.data encryptedData
		{
			get { return _encryptedData; }
			set { _encryptedData = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
