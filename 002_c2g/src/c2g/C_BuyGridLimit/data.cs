/*
 * A protobuf message named data that carries a required enum of type core.ProtoEnum.SettingType as
 * field 1.
 */
using System;
using ProtoBuf;
namespace c2g.C_BuyGridLimit
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="data")]
	public class data : global::ProtoBuf.IExtensible
	{
		public data() {}
		
		private core.ProtoEnum.SettingType _type;
		/// <summary>
		/// The field is marked IsRequired and has no DefaultValue, so type is written on every
		/// serialize, including when it holds the enum's default value.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public core.ProtoEnum.SettingType type
		{
			get { return _type; }
			set { _type = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
