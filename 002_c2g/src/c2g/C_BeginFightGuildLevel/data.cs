/*
 * A protobuf message named data that carries two optional int fields, levelId as field 1 and
 * mercenarySID as field 2, each encoded as a plain varint.
 */
using System;
using ProtoBuf;
namespace c2g.C_BeginFightGuildLevel
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="data")]
	public class data : global::ProtoBuf.IExtensible
	{
		public data() {}
		
		private int _levelId = default(int);
		/// <summary>
		/// Zero matches DefaultValue and is skipped on write; a negative levelId such as -1 is
		/// encoded as a sign-extended ten-byte varint, since TwosComplement does not zigzag.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="levelId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int levelId
		{
			get { return _levelId; }
			set { _levelId = value; }
		}
		private int _mercenarySID = default(int);
		/// <summary>
		/// This field is independent of levelId, and leaving mercenarySID at 0 omits field 2 from
		/// the payload entirely.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="mercenarySID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int mercenarySID
		{
			get { return _mercenarySID; }
			set { _mercenarySID = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
