/*
 * Carries one string, cheat, as length-delimited field 1.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace c2g.C_GMCmd
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="data")]
	public class data : global::ProtoBuf.IExtensible
	{
		public data() {}

		/// <summary>
		/// Starts as "" to match its DefaultValue, so an empty cheat is not written and an absent
		/// field decodes as "".
		/// </summary>
		private string _cheat = "";
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="cheat", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string cheat
		{
			get { return _cheat; }
			set { _cheat = value; }
		}

		/// <summary>
		/// Keeps unknown fields for re-encoding.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
