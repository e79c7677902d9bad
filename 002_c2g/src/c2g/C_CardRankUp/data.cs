/*
 * A protobuf message named data that holds an optional int sId at field 1, a repeated int list
 * sIdList at field 2 and an optional int expDust at field 3. The two scalar fields are skipped
 * when they are 0, and the list is written one entry per element.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace c2g.C_CardRankUp
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="data")]
	public class data : global::ProtoBuf.IExtensible
	{
		public data() {}
		
		private int _sId = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="sId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int sId
		{
			get { return _sId; }
			set { _sId = value; }
		}
		
		private readonly global::System.Collections.Generic.List<int> _sIdList = new global::System.Collections.Generic.List<int>();
		/// <summary>
		/// The list is readonly and has only a getter, so it is filled in place; an sIdList of [2,
		/// 3] becomes 0x10 0x02 0x10 0x03.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, Name="sIdList", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<int> sIdList
		{
			get { return _sIdList; }
		}
		
		private int _expDust = default(int);
		/// <summary>
		/// An expDust of 0 is omitted, so it reads back as 0 whether or not it was sent.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="expDust", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int expDust
		{
			get { return _expDust; }
			set { _expDust = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
