/*
 * Defines a protobuf-net message with two repeated int lists, cardSIdList under tag 1 and
 * equipSIdList under tag 2, each created once with the instance.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace c2g.C_RecycleItem
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="data")]
	public class data : global::ProtoBuf.IExtensible
	{
		public data() {}

		/// <summary>
		/// No setter: deserialization adds items to this existing list, and callers fill it with
		/// Add rather than by assigning a new list.
		/// </summary>
		private readonly List<int> _cardSIdList = new List<int>();
		/// <summary>
		/// Not packed, so each element gets its own key: [5, 7] encodes as 08 05 08 07, and an
		/// empty list writes nothing.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, Name="cardSIdList", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public List<int> cardSIdList
		{
			get { return _cardSIdList; }
		}

		/// <summary>
		/// Elements go out under key byte 10 each, so [5] becomes 10 05.
		/// </summary>
		private readonly List<int> _equipSIdList = new List<int>();
		[global::ProtoBuf.ProtoMember(2, Name="equipSIdList", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public List<int> equipSIdList
		{
			get { return _equipSIdList; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
