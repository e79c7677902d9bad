/*
 * A protobuf-net message with three optional strings at tags 1 to 3, all length-prefixed UTF-8.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace c2g.C_NotifyBuyCrystal
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="data")]
	public class data : global::ProtoBuf.IExtensible
	{
		public data() {}

		/// <summary>
		/// Each string left at its declared default is skipped on write, so a message with only
		/// productid set carries just tag 1.
		/// </summary>
		private string _productid = "";
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="productid", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string productid
		{
			get { return _productid; }
			set { _productid = value; }
		}

		/// <summary>
		/// Decoding matches tag 2, not the orderID spelling, so the case of the name does not
		/// affect the wire format.
		/// </summary>
		private string _orderID = "";
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="orderID", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string orderID
		{
			get { return _orderID; }
			set { _orderID = value; }
		}

		/// <summary>
		/// A decoder that knows only tags 1 and 2 can still read this message, since protobuf skips
		/// unknown tags.
		/// </summary>
		private string _goolePlayOrderID = "";
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="goolePlayOrderID", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string goolePlayOrderID
		{
			get { return _goolePlayOrderID; }
			set { _goolePlayOrderID = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
