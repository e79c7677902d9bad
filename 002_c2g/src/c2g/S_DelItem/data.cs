/*
 * Describes an item id and a count as optional int fields 1 and 2 of a protobuf-net message that
 * skips zero values on write.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
using c2g;

namespace c2g.S_DelItem
{
	[Serializable, ProtoContract(Name="data")]
	public class data : IExtensible
	{
		private int _itemId = 0;
		[ProtoMember(1, IsRequired=false, Name="itemId", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
		public int itemId
		{
			get
			{
				return this._itemId;
			}
			set
			{
				this._itemId = value;
			}
		}

		/// <summary>
		/// Encoded with TwosComplement as a varint, so a count of 5 takes one byte and 200 takes
		/// two.
		/// </summary>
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

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
