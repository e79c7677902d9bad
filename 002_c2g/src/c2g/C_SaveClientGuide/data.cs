/*
 * Protocol-buffer message with an integer curGroup in field 1 and two strings, finishIds and
 * triggerIds, in fields 2 and 3. All three are omitted while they hold their defaults of zero and
 * empty.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace c2g.C_SaveClientGuide
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="data")]
	public class data : global::ProtoBuf.IExtensible
	{
		public data() {}

		private int _curGroup = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="curGroup", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int curGroup
		{
			get { return _curGroup; }
			set { _curGroup = value; }
		}

		/// <summary>
		/// Held as one string, and this class does no splitting or parsing, so any format inside it
		/// is up to the code that builds and reads it.
		/// </summary>
		private string _finishIds = "";
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="finishIds", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string finishIds
		{
			get { return _finishIds; }
			set { _finishIds = value; }
		}

		/// <summary>
		/// Same handling as finishIds: it starts empty and is written as length-prefixed UTF-8 only
		/// when non-empty.
		/// </summary>
		private string _triggerIds = "";
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="triggerIds", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string triggerIds
		{
			get { return _triggerIds; }
			set { _triggerIds = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
