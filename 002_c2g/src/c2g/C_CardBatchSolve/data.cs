/*
 * A protobuf message named data made of six repeated int lists at field numbers 1 to 6: cardSIDs,
 * equipSIDs, and two id and count list pairs for card chips and equip chips. Each list is created
 * with the object and exposed without a setter, so callers and the deserializer add items to the
 * same instances. Each list is written and read independently of the others.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace c2g.C_CardBatchSolve
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="data")]
	public class data : global::ProtoBuf.IExtensible
	{
		public data() {}
		
		private readonly global::System.Collections.Generic.List<int> _cardSIDs = new global::System.Collections.Generic.List<int>();
		/// <summary>
		/// The list is not packed, so each element is written as its own field 1 entry: cardSIDs
		/// [5, 9] becomes 0x08 0x05 0x08 0x09, and an empty list writes nothing.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, Name="cardSIDs", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<int> cardSIDs
		{
			get { return _cardSIDs; }
		}
		
		private readonly global::System.Collections.Generic.List<int> _equipSIDs = new global::System.Collections.Generic.List<int>();
		[global::ProtoBuf.ProtoMember(2, Name="equipSIDs", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<int> equipSIDs
		{
			get { return _equipSIDs; }
		}
		
		private readonly global::System.Collections.Generic.List<int> _cardChipIds = new global::System.Collections.Generic.List<int>();
		[global::ProtoBuf.ProtoMember(3, Name="cardChipIds", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<int> cardChipIds
		{
			get { return _cardChipIds; }
		}
		
		private readonly global::System.Collections.Generic.List<int> _cardChipCounts = new global::System.Collections.Generic.List<int>();
		/// <summary>
		/// On the wire this list is independent of cardChipIds; if entries are meant to line up by
		/// index, the caller must add to both lists in the same order, because nothing here checks
		/// their lengths.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, Name="cardChipCounts", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<int> cardChipCounts
		{
			get { return _cardChipCounts; }
		}
		
		private readonly global::System.Collections.Generic.List<int> _equipChipIds = new global::System.Collections.Generic.List<int>();
		[global::ProtoBuf.ProtoMember(5, Name="equipChipIds", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<int> equipChipIds
		{
			get { return _equipChipIds; }
		}
		
		private readonly global::System.Collections.Generic.List<int> _equipChipCounts = new global::System.Collections.Generic.List<int>();
		[global::ProtoBuf.ProtoMember(6, Name="equipChipCounts", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<int> equipChipCounts
		{
			get { return _equipChipCounts; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// Returns the stored extension and creates it first only when createIfMissing is true;
		/// protobuf-net uses it to keep fields it does not recognize so they can be written back
		/// out.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
