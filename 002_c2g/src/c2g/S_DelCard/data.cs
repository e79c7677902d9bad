/*
 * Encodes an optional success flag under field 1 and an optional int under field 2 as one
 * protobuf-net message.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
using c2g;

namespace c2g.S_DelCard
{
	[Serializable, ProtoContract(Name="data")]
	public class data : IExtensible
	{
		private bool _success = false;
		/// <summary>
		/// false matches DefaultValue(false) and is not written, so only a true flag appears on the
		/// wire.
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

		private int _sId = 0;
		[ProtoMember(2, IsRequired=false, Name="sId", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
		public int sId
		{
			get
			{
				return this._sId;
			}
			set
			{
				this._sId = value;
			}
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
