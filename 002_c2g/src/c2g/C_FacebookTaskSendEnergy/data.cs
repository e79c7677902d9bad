/*
 * Holds a repeated string friendIds as field 1, the same shape as the ask message above.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace c2g.C_FacebookTaskSendEnergy
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="data")]
	public class data : global::ProtoBuf.IExtensible
	{
		public data() {}

		/// <summary>
		/// Has no setter: callers add names to this list, decoding appends to it, and each element
		/// becomes its own field-1 entry.
		/// </summary>
		private readonly List<string> _friendIds = new List<string>();
		[global::ProtoBuf.ProtoMember(1, Name="friendIds", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<string> friendIds
		{
			get { return _friendIds; }
		}

		/// <summary>
		/// Unknown-field store.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
