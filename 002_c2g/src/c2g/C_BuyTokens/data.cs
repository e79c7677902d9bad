/*
 * A protobuf message named data with a single optional int action at field 1, encoded as a varint.
 */
using System;
using ProtoBuf;
namespace c2g.C_BuyTokens
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="data")]
	public class data : global::ProtoBuf.IExtensible
	{
		public data() {}
		
		private int _action = default(int);
		/// <summary>
		/// Because IsRequired is false and DefaultValue is 0, protobuf-net writes action only when
		/// it differs from 0.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="action", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int action
		{
			get { return _action; }
			set { _action = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
