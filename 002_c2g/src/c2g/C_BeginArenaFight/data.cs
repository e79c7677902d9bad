/*
 * A protobuf message named data that holds a single 64-bit defenderCid as field 1, with an
 * extension slot that keeps unknown fields read from the wire.
 */
using System;
using ProtoBuf;
namespace c2g.C_BeginArenaFight
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="data")]
	public class data : global::ProtoBuf.IExtensible
	{
		public data() {}
		
		private long _defenderCid = default(long);
		/// <summary>
		/// The field is optional and its DefaultValue is 0, so a defenderCid of 0 is not written at
		/// all, and a reader cannot tell it apart from an unset value.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="defenderCid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long defenderCid
		{
			get { return _defenderCid; }
			set { _defenderCid = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
