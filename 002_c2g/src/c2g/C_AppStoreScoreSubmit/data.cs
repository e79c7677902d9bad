/*
 * A protobuf message named data that carries one core.ProtoEnum.AppStoreScoreType value as field
 * 1, plus an extension slot for unknown fields.
 */
using System;
using ProtoBuf;
namespace c2g.C_AppStoreScoreSubmit
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="data")]
	public class data : global::ProtoBuf.IExtensible
	{
		public data() {}
		
		private core.ProtoEnum.AppStoreScoreType _type;
		/// <summary>
		/// IsRequired is true, so the value is written on every serialize, even when it holds the
		/// enum's default; it goes out as a varint after the tag byte 0x08.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public core.ProtoEnum.AppStoreScoreType type
		{
			get { return _type; }
			set { _type = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
