/*
 * Reports an optional success flag and an optional int, fields 1 and 2, in one protobuf-net
 * message.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
using c2g;

namespace c2g.S_DelFriendRequest
{
	[Serializable, ProtoContract(Name="data")]
	public class data : IExtensible
	{
		private bool _success = false;
		/// <summary>
		/// Left false unless it is set, so a reader that finds no field 1 keeps this initializer.
		/// </summary>
		[DefaultValue(false), ProtoMember(1, IsRequired=false, Name="success", DataFormat=DataFormat.Default)]
		public bool success
		{
			get
			{
				return this._success;
			}
			set
			{
				this._success = value;
			}
		}

		private int _cid = 0;
		[ProtoMember(2, IsRequired=false, Name="cid", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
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

		private IExtension extensionObject;
		/// <summary>
		/// Unknown fields read into this object are written back out on the next serialization.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
