/*
 * Sends an id and a count as two optional ints, fields 1 and 2, of a protobuf-net message.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
using c2g;

namespace c2g.S_DelCardchip
{
	[Serializable, ProtoContract(Name="data")]
	public class data : IExtensible
	{
		private int _chipId = 0;
		[ProtoMember(1, IsRequired=false, Name="chipId", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
		public int chipId
		{
			get
			{
				return this._chipId;
			}
			set
			{
				this._chipId = value;
			}
		}

		private int _count = 0;
		/// <summary>
		/// A count of 0 is left out on write and read back as 0 from the initializer, while a
		/// negative count costs ten bytes as a varint.
		/// </summary>
		[ProtoMember(2, IsRequired=false, Name="count", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
		public int count
		{
			get
			{
				return this._count;
			}
			set
			{
				this._count = value;
			}
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
