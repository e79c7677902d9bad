/*
 * A protobuf message named data that holds two optional ints, cardSid at field 1 and bid at field
 * 2, with an extension slot for unknown fields.
 */
using System;
using ProtoBuf;
namespace c2g.C_CardReBreakComplete
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="data")]
	public class data : global::ProtoBuf.IExtensible
	{
		public data() {}
		
		private int _cardSid = default(int);
		/// <summary>
		/// A cardSid of 0 is skipped; with cardSid = 8 and bid = 0 the whole payload is 0x08 0x08.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="cardSid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int cardSid
		{
			get { return _cardSid; }
			set { _cardSid = value; }
		}
		private int _bid = default(int);
		/// <summary>
		/// Like cardSid, this field is omitted when it is 0, so an all-zero instance serializes to
		/// no bytes.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="bid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int bid
		{
			get { return _bid; }
			set { _bid = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
