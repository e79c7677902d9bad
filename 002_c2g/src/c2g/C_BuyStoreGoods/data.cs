/*
 * A protobuf message named data that carries four optional ints, storeType, goodsIdx, goodsCount
 * and uniqueId, at field numbers 1 to 4. Each one is written only when it is nonzero and read back
 * on its own, so any subset may be present.
 */
using System;
using ProtoBuf;
namespace c2g.C_BuyStoreGoods
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="data")]
	public class data : global::ProtoBuf.IExtensible
	{
		public data() {}
		
		private int _storeType = default(int);
		/// <summary>
		/// Field 1 uses the tag byte 0x08, and a storeType of 0 is left out of the payload.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="storeType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int storeType
		{
			get { return _storeType; }
			set { _storeType = value; }
		}
		private int _goodsIdx = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="goodsIdx", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int goodsIdx
		{
			get { return _goodsIdx; }
			set { _goodsIdx = value; }
		}
		private int _goodsCount = default(int);
		/// <summary>
		/// With goodsCount = 3 this field adds the bytes 0x18 0x03, where 0x18 means field 3 with
		/// the varint wire type.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="goodsCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int goodsCount
		{
			get { return _goodsCount; }
			set { _goodsCount = value; }
		}
		private int _uniqueId = default(int);
		/// <summary>
		/// Field number 4 must stay distinct from numbers 1 to 3, because reusing a number would
		/// make the reader assign the value to the wrong member.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="uniqueId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int uniqueId
		{
			get { return _uniqueId; }
			set { _uniqueId = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
