/*
 * Defines a protobuf-net message with a required result code under field 1, followed by three
 * optional int fields under 2 to 4. The required code is written every time, while each int is
 * dropped from the output when it is 0, so a reader sees 0 either way.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
using c2g;

namespace c2g.S_DebugEnterBossLevel
{
	[Serializable, ProtoContract(Name="data")]
	public class data : IExtensible
	{
		private core.ProtoEnum.GeneralErrorResult _res;
		/// <summary>
		/// Enum members are encoded by their underlying number as a varint.
		/// </summary>
		[ProtoMember(1, IsRequired=true, Name="res", DataFormat=DataFormat.TwosComplement)]
		public core.ProtoEnum.GeneralErrorResult res
		{
			get
			{
				return this._res;
			}
			set
			{
				this._res = value;
			}
		}

		private int _sId = 0;
		[DefaultValue(0), ProtoMember(2, IsRequired=false, Name="sId", DataFormat=DataFormat.TwosComplement)]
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

		private int _bossHp = 0;
		[DefaultValue(0), ProtoMember(3, IsRequired=false, Name="bossHp", DataFormat=DataFormat.TwosComplement)]
		public int bossHp
		{
			get
			{
				return this._bossHp;
			}
			set
			{
				this._bossHp = value;
			}
		}

		private int _bossGrade = 0;
		[DefaultValue(0), ProtoMember(4, IsRequired=false, Name="bossGrade", DataFormat=DataFormat.TwosComplement)]
		public int bossGrade
		{
			get
			{
				return this._bossGrade;
			}
			set
			{
				this._bossGrade = value;
			}
		}

		private IExtension extensionObject;
		/// <summary>
		/// The store is created only when protobuf-net asks with createIfMissing set.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
