/*
 * Holds a single optional int under field 1 of a protobuf-net message; at 0 nothing is written, so
 * an empty payload decodes back to 0.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
using c2g;

namespace c2g.S_DelBossLevelInfo
{
	[Serializable, ProtoContract(Name="data")]
	public class data : IExtensible
	{
		private int _sId = 0;
		[DefaultValue(0), ProtoMember(1, IsRequired=false, Name="sId", DataFormat=DataFormat.TwosComplement)]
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
