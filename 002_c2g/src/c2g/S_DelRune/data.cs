/*
 * Gives a rune id and a count as optional int fields 1 and 2 of a protobuf-net message, each
 * dropped on write while it is 0.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
using c2g;

namespace c2g.S_DelRune
{
	[Serializable, ProtoContract(Name="data")]
	public class data : IExtensible
	{
		private int _runeId = 0;
		[ProtoMember(1, IsRequired=false, Name="runeId", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
		public int runeId
		{
			get
			{
				return this._runeId;
			}
			set
			{
				this._runeId = value;
			}
		}

		/// <summary>
		/// DefaultValue(0) matches the initializer, so an omitted count and a zero count read back
		/// the same.
		/// </summary>
		private int _count = 0;
		[DefaultValue(0), ProtoMember(2, IsRequired=false, Name="count", DataFormat=DataFormat.TwosComplement)]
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
