/*
 * A protobuf message named data that carries two optional ints, sId at field 1 and gotTypes at
 * field 2.
 */
using System;
using ProtoBuf;
namespace c2g.C_CardRebirth
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="data")]
	public class data : global::ProtoBuf.IExtensible
	{
		public data() {}
		
		private int _sId = default(int);
		/// <summary>
		/// An sId of 0 is not written because it equals DefaultValue.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="sId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int sId
		{
			get { return _sId; }
			set { _sId = value; }
		}
		private int _gotTypes = default(int);
		/// <summary>
		/// With sId = 4 and gotTypes = 1 the fields encode as 0x08 0x04 and 0x10 0x01; either field
		/// set to 0 simply disappears from the payload.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="gotTypes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int gotTypes
		{
			get { return _gotTypes; }
			set { _gotTypes = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
