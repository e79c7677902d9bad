/*
 * A protobuf message named data with two optional ints, cardSid and bid at fields 1 and 2, and two
 * optional bools, isLock and isHigh at fields 3 and 4.
 */
using System;
using ProtoBuf;
namespace c2g.C_CardReBreak
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="data")]
	public class data : global::ProtoBuf.IExtensible
	{
		public data() {}
		
		private int _cardSid = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="cardSid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int cardSid
		{
			get { return _cardSid; }
			set { _cardSid = value; }
		}
		private int _bid = default(int);
		/// <summary>
		/// The bid is written only when it is nonzero; a bid of 12 contributes the bytes 0x10 0x0C.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="bid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int bid
		{
			get { return _bid; }
			set { _bid = value; }
		}
		private bool _isLock = default(bool);
		/// <summary>
		/// A bool is sent as varint 1 when true; false equals DefaultValue and is not written, so
		/// isLock = true yields 0x18 0x01.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="isLock", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool isLock
		{
			get { return _isLock; }
			set { _isLock = value; }
		}
		private bool _isHigh = default(bool);
		/// <summary>
		/// The same rule applies as for isLock: only isHigh = true puts bytes on the wire, namely
		/// 0x20 0x01.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="isHigh", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool isHigh
		{
			get { return _isHigh; }
			set { _isHigh = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
