/*
 * A protobuf message named data with the same shape as the C_BeginArenaFight message: one optional
 * 64-bit defenderCid as field 1 and an unknown-field extension slot.
 */
using System;
using ProtoBuf;
namespace c2g.C_BeginTJArenaFight
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="data")]
	public class data : global::ProtoBuf.IExtensible
	{
		public data() {}
		
		private long _defenderCid = default(long);
		/// <summary>
		/// The long is written as a varint; a value of 0 equals DefaultValue and is dropped, so the
		/// field then reads back as 0 from its initializer.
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
