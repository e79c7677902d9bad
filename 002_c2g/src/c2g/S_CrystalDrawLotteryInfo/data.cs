/*
 * Wraps one required nested message under field 1 for protobuf-net, and keeps any fields it does
 * not recognize so that reading and then rewriting the message does not drop them.
 */
using System;
using ProtoBuf;
using c2g;

namespace c2g.S_CrystalDrawLotteryInfo
{
	[Serializable, ProtoContract(Name="data")]
	public class data : IExtensible
	{
		private core.CrystalDrawLottery.data _panelInfo;
		[ProtoMember(1, IsRequired=true, Name="panelInfo", DataFormat=DataFormat.Default)]
		public core.CrystalDrawLottery.data panelInfo
		{
			get
			{
				return this._panelInfo;
			}
			set
			{
				this._panelInfo = value;
			}
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
