/*
 * Carries a single string fbId as length-delimited field 1.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace c2g.C_FacebookAccountBind
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="data")]
	public class data : global::ProtoBuf.IExtensible
	{
		public data() {}

		/// <summary>
		/// Starts as "" to match its DefaultValue, so an empty fbId is not written and an absent
		/// field decodes as "".
		/// </summary>
		private string _fbId = "";
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="fbId", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string fbId
		{
			get { return _fbId; }
			set { _fbId = value; }
		}

		/// <summary>
		/// Keeps unknown fields across a decode and an encode.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
