/*
 * Protocol-buffer message that declares no fields. Its encoding is empty unless unrecognised
 * fields were read into the extension object and are written back.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace c2g.C_STD_GarrisonCards
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="data")]
	public class data : global::ProtoBuf.IExtensible
	{
		public data() {}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
