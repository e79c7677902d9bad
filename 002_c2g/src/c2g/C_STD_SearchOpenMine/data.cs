/*
 * Protocol-buffer message whose only field is the boolean reload under tag 1.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace c2g.C_STD_SearchOpenMine
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="data")]
	public class data : global::ProtoBuf.IExtensible
	{
		public data() {}

		/// <summary>
		/// An unset or false reload produces an empty body, and a reader with no field 1 sees
		/// false.
		/// </summary>
		private bool _reload = default(bool);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="reload", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool reload
		{
			get { return _reload; }
			set { _reload = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
