/*
 * Holds one optional integer, cid, at tag 1, encoded as a varint.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace c2g.C_HireMercenary
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="data")]
	public class data : global::ProtoBuf.IExtensible
	{
		public data() {}

		/// <summary>
		/// Left at 0, cid is not written; 127 fits in one varint byte and 128 needs two.
		/// </summary>
		private int _cid = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="cid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int cid
		{
			get { return _cid; }
			set { _cid = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
