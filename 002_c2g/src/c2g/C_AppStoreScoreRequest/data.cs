/*
 * An empty protobuf message named data with no members, so it serializes to zero bytes unless
 * unknown fields were captured into its extension object.
 */
using System;
using ProtoBuf;
namespace c2g.C_AppStoreScoreRequest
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
