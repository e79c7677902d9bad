/*
 * Declares the protobuf message data for C_GuildTD_Help_AskMineInfo, with two optional ints,
 * mineId under tag 1 and arg under tag 2, each a plain varint.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace c2g.C_GuildTD_Help_AskMineInfo
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="data")]
	public class data : global::ProtoBuf.IExtensible
	{
		public data() {}

		/// <summary>
		/// Skipped when 0, its declared default, so unset and 0 read back the same.
		/// </summary>
		private int _mineId = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="mineId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int mineId
		{
			get { return _mineId; }
			set { _mineId = value; }
		}

		/// <summary>
		/// Also defaults to 0 and is left out at that value; the code puts no range on it.
		/// </summary>
		private int _arg = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="arg", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int arg
		{
			get { return _arg; }
			set { _arg = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
