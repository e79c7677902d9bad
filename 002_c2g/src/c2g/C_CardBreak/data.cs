/*
 * A protobuf message named data that combines one optional int cardSid at field 1 with two
 * repeated int lists, sIdList at field 2 and equipSIdList at field 3. The lists are readonly and
 * have only getters, so content is added to the existing instances rather than replaced.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace c2g.C_CardBreak
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="data")]
	public class data : global::ProtoBuf.IExtensible
	{
		public data() {}
		
		private int _cardSid = default(int);
		/// <summary>
		/// A cardSid of 0 is not written, while the lists below are written element by element
		/// whatever cardSid holds.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="cardSid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int cardSid
		{
			get { return _cardSid; }
			set { _cardSid = value; }
		}
		
		private readonly global::System.Collections.Generic.List<int> _sIdList = new global::System.Collections.Generic.List<int>();
		[global::ProtoBuf.ProtoMember(2, Name="sIdList", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<int> sIdList
		{
			get { return _sIdList; }
		}
		
		private readonly global::System.Collections.Generic.List<int> _equipSIdList = new global::System.Collections.Generic.List<int>();
		/// <summary>
		/// An equipSIdList of [4] adds 0x18 0x04 to the payload, and each further element repeats
		/// the 0x18 tag.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, Name="equipSIdList", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<int> equipSIdList
		{
			get { return _equipSIdList; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
