/*
 * Carries two optional int varints: trialLevelType as field 1 and diffculty as field 2.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace c2g.C_EnterTrialLevel
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="data")]
	public class data : global::ProtoBuf.IExtensible
	{
		public data() {}

		/// <summary>
		/// Both fields default to zero, so a message that sets only diffculty encodes just field 2;
		/// for example, diffculty 3 gives the bytes 0x10 0x03, where 0x10 is (2 &lt;&lt; 3) | 0.
		/// </summary>
		private int _trialLevelType = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="trialLevelType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int trialLevelType
		{
			get { return _trialLevelType; }
			set { _trialLevelType = value; }
		}

		/// <summary>
		/// Each field is decoded on its own; a missing field keeps its value of 0.
		/// </summary>
		private int _diffculty = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="diffculty", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int diffculty
		{
			get { return _diffculty; }
			set { _diffculty = value; }
		}

		/// <summary>
		/// Holds any fields beyond 1 and 2 that arrive on the wire.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
