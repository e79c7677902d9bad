/*
 * A protobuf message named data with three optional ints: cardSid at field 1, bid at field 2 and
 * cardRebreakType at field 3.
 */
using System;
using ProtoBuf;
namespace c2g.C_CardReBreakEx
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="data")]
	public class data : global::ProtoBuf.IExtensible
	{
		public data() {}
		
		private int _cardSid = default(int);
		/// <summary>
		/// The cardSid and bid fields use the same numbers and types as in C_CardReBreakComplete,
		/// so those two fields encode identically in both messages.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="cardSid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int cardSid
		{
			get { return _cardSid; }
			set { _cardSid = value; }
		}
		private int _bid = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="bid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int bid
		{
			get { return _bid; }
			set { _bid = value; }
		}
		private int _cardRebreakType = default(int);
		/// <summary>
		/// A cardRebreakType of 2 adds 0x18 0x02; a value of 0 is dropped and cannot be told apart
		/// from a missing field on read.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="cardRebreakType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int cardRebreakType
		{
			get { return _cardRebreakType; }
			set { _cardRebreakType = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
