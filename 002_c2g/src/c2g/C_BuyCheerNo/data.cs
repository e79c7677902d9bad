/*
 * A protobuf message named data that holds a single optional int cno as field 1, encoded as a
 * twos-complement varint.
 */
using System;
using ProtoBuf;
namespace c2g.C_BuyCheerNo
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="data")]
	public class data : global::ProtoBuf.IExtensible
	{
		public data() {}
		
		private int _cno = default(int);
		/// <summary>
		/// A cno of 300 serializes as 0x08 0xAC 0x02, which is the tag byte followed by 300 split
		/// into seven-bit groups; a cno of 0 produces no bytes.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="cno", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int cno
		{
			get { return _cno; }
			set { _cno = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
