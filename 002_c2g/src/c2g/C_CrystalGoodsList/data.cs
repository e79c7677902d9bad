/*
 * Carries one optional string, chargePlatform, as protobuf-net field 1.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace c2g.C_CrystalGoodsList
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="data")]
	public class data : global::ProtoBuf.IExtensible
	{
		public data() {}

		private string _chargePlatform = "";
		/// <summary>
		/// Empty by default. An empty chargePlatform is not written, so the message then serializes
		/// to no bytes unless extension data is held.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="chargePlatform", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string chargePlatform
		{
			get { return _chargePlatform; }
			set { _chargePlatform = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
