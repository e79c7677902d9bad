/*
 * Sends a list of nested entries plus an int time value as one protobuf-net message; the list goes
 * under field 1 with one nested message per element, and the time goes under field 2.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;
using c2g;

namespace c2g.S_CrystalGoodsList
{
	[Serializable, ProtoContract(Name="data")]
	public class data : IExtensible
	{
		private readonly List<core.CrystalGoodsInfo.data> _list = new List<core.CrystalGoodsInfo.data>();
		[ProtoMember(1, Name="list", DataFormat=DataFormat.Default)]
		public List<core.CrystalGoodsInfo.data> list
		{
			get
			{
				return this._list;
			}
		}

		private int _serverTime = 0;
		/// <summary>
		/// A zero value equals DefaultValue(0) and is not written at all.
		/// </summary>
		[DefaultValue(0), ProtoMember(2, IsRequired=false, Name="serverTime", DataFormat=DataFormat.TwosComplement)]
		public int serverTime
		{
			get
			{
				return this._serverTime;
			}
			set
			{
				this._serverTime = value;
			}
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
