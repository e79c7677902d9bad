/*
 * Defines a protobuf-net message whose single field, refreshType under tag 1, holds a value of the
 * MoneyRefreshType enum.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace c2g.C_QuerySpecialMoneyRefreshInfo
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="data")]
	public class data : global::ProtoBuf.IExtensible
	{
		public data() {}

		/// <summary>
		/// protobuf-net writes the enum as its underlying integer, a varint after key byte 08, so
		/// only values defined in MoneyRefreshType are expected on decode.
		/// </summary>
		private core.ProtoEnum.MoneyRefreshType _refreshType = default(core.ProtoEnum.MoneyRefreshType);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="refreshType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public core.ProtoEnum.MoneyRefreshType refreshType
		{
			get { return _refreshType; }
			set { _refreshType = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
