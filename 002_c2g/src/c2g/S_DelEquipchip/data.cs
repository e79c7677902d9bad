/*
 * Declares the chip id and the count as optional ints, fields 1 and 2, in a protobuf-net message
 * that drops each of them while it is 0.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
using c2g;

namespace c2g.S_DelEquipchip
{
	[Serializable, ProtoContract(Name="data")]
	public class data : IExtensible
	{
		private int _chipId = 0;
		[DefaultValue(0), ProtoMember(1, IsRequired=false, Name="chipId", DataFormat=DataFormat.TwosComplement)]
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

		/// <summary>
		/// Stores fields not declared here, so reading and then rewriting a message keeps them.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
