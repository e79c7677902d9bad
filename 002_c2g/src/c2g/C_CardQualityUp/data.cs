/*
 * A protobuf message named data that carries a single optional 64-bit sId at field 1.
 */
using System;
using ProtoBuf;
namespace c2g.C_CardQualityUp
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="data")]
	public class data : global::ProtoBuf.IExtensible
	{
		public data() {}
		
		private long _sId = default(long);
		/// <summary>
		/// An sId of 1 encodes as 0x08 0x01, a negative sId takes ten bytes, and an sId of 0 is
		/// omitted because it equals DefaultValue.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="sId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long sId
		{
			get { return _sId; }
			set { _sId = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
