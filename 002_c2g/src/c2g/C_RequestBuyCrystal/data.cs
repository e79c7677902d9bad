/*
 * Defines a protobuf-net message of five optional fields, int goodsId, strings appID and zoneID,
 * and ints activity and amount, under tags 1 to 5. Fields equal to their defaults, 0 or "", are
 * left off the wire, so a decoder sees them as unset and reads back those defaults.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace c2g.C_RequestBuyCrystal
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="data")]
	public class data : global::ProtoBuf.IExtensible
	{
		public data() {}

		private int _goodsId = default(int);
		/// <summary>
		/// Varint under key 08: goodsId = 150 encodes as 08 96 01.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="goodsId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int goodsId
		{
			get { return _goodsId; }
			set { _goodsId = value; }
		}

		private string _appID = "";
		/// <summary>
		/// Tag 2 length-delimited uses key 12 and a UTF-8 byte count, so "ab" becomes 12 02 61 62.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="appID", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string appID
		{
			get { return _appID; }
			set { _appID = value; }
		}

		private string _zoneID = "";
		/// <summary>
		/// Tag 3 length-delimited uses key 1A; a multi-byte character makes the length prefix
		/// larger than the string's character count.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="zoneID", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string zoneID
		{
			get { return _zoneID; }
			set { _zoneID = value; }
		}

		private int _activity = default(int);
		/// <summary>
		/// Tag 4 varint uses key byte 20, so activity = 1 encodes as 20 01.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="activity", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int activity
		{
			get { return _activity; }
			set { _activity = value; }
		}

		private int _amount = default(int);
		/// <summary>
		/// Tag 5 varint uses key byte 28; amount = 150 encodes as 28 96 01, and a negative amount
		/// takes ten bytes.
		/// </summary>
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name="amount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int amount
		{
			get { return _amount; }
			set { _amount = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
