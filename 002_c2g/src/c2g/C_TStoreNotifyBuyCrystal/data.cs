/*
 * A protobuf-net contract with three strings, productid, orderId and tstorePlayOrderID, tagged 1
 * to 3. Each is encoded as a length-prefixed value and is omitted while it is empty.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace c2g.C_TStoreNotifyBuyCrystal
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="data")]
	public class data : global::ProtoBuf.IExtensible
	{
		public data() {}

		/// <summary>
		/// Starts as an empty string rather than null. An empty value matches DefaultValue(""), so
		/// protobuf-net writes nothing for it, and a missing field reads back as "".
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
		/// The field is tagged 2, so a reader decodes by the number 2 and not by the property name.
		/// Changing the number breaks compatibility with existing peers.
		/// </summary>
		private string _orderId = "";
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="orderId", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string orderId
		{
			get { return _orderId; }
			set { _orderId = value; }
		}

		/// <summary>
		/// The same rule as the other two strings applies here: only a non-empty value is sent, and
		/// the string "abc" costs one tag byte, one length byte and three data bytes.
		/// </summary>
		private string _tstorePlayOrderID = "";
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="tstorePlayOrderID", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string tstorePlayOrderID
		{
			get { return _tstorePlayOrderID; }
			set { _tstorePlayOrderID = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
