/*
 * Carries one optional long as field 1 of a protobuf-net message, so values beyond int range fit;
 * DefaultValue(0L) matches the type, and 0 is not written.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
using c2g;

namespace c2g.S_DelEquip
{
	[Serializable, ProtoContract(Name="data")]
	public class data : IExtensible
	{
		private long _sId = 0;
		[ProtoMember(1, IsRequired=false, Name="sId", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
		public long sId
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
