/*
 * Lays out an optional int (field 1) and an optional string (field 2) of a protobuf-net message,
 * each skipped on write while it holds its default.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
using c2g;

namespace c2g.S_DelFriendRequestInfo
{
	[Serializable, ProtoContract(Name="data")]
	public class data : IExtensible
	{
		private int _cid = 0;
		[ProtoMember(1, IsRequired=false, Name="cid", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
		public int cid
		{
			get
			{
				return this._cid;
			}
			set
			{
				this._cid = value;
			}
		}

		/// <summary>
		/// Starts as the empty literal, so a missing field 2 reads back as an empty string rather
		/// than null.
		/// </summary>
		private string _name = "";
		[DefaultValue(""), ProtoMember(2, IsRequired=false, Name="name", DataFormat=DataFormat.Default)]
		public string name
		{
			get
			{
				return this._name;
			}
			set
			{
				this._name = value;
			}
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
