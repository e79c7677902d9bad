/*
 * Wraps one optional int as field 1 of a protobuf-net message, and keeps unknown incoming fields
 * in the extension object for a later write.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
using c2g;

namespace c2g.S_DelBossLevelInfoForPrize
{
	[Serializable, ProtoContract(Name="data")]
	public class data : IExtensible
	{
		private int _sId = 0;
		[ProtoMember(1, IsRequired=false, Name="sId", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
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
