/*
 * A protobuf-net message carrying one optional string at tag 1, written as length-prefixed UTF-8.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace c2g.C_IosNotifyBuyCrystal
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="data")]
	public class data : global::ProtoBuf.IExtensible
	{
		public data() {}

		/// <summary>
		/// The field is skipped on output while it still equals its declared default, and any other
		/// value is sent with its byte length first.
		/// </summary>
		private string _orderIDCallBack = "";
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="orderIDCallBack", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string orderIDCallBack
		{
			get { return _orderIDCallBack; }
			set { _orderIDCallBack = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
