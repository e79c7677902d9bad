/*
 * Protocol-buffer message carrying a single integer, power, as varint field 1.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace c2g.C_SaveFightPower
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="data")]
	public class data : global::ProtoBuf.IExtensible
	{
		public data() {}

		/// <summary>
		/// Nothing here bounds the value. Zero equals the default and is left out of the encoding.
		/// </summary>
		private int _power = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="power", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int power
		{
			get { return _power; }
			set { _power = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
