/*
 * A protobuf message named data that holds one optional int vipLevel as field 1, plus a lazily
 * created extension object.
 */
using System;
using ProtoBuf;
namespace c2g.C_BuyVipPrivateGift
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="data")]
	public class data : global::ProtoBuf.IExtensible
	{
		public data() {}
		
		private int _vipLevel = default(int);
		/// <summary>
		/// A vipLevel of 0 is dropped on write and comes back as 0 on read, since the field
		/// initializer already sets that value.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="vipLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int vipLevel
		{
			get { return _vipLevel; }
			set { _vipLevel = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
