/*
 * Declares a spar id and a count as optional int fields 1 and 2 of a protobuf-net message, each
 * omitted while it is 0.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
using c2g;

namespace c2g.S_DelSpar
{
	[Serializable, ProtoContract(Name="data")]
	public class data : IExtensible
	{
		private int _sparId = 0;
		[ProtoMember(1, IsRequired=false, Name="sparId", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
		public int sparId
		{
			get
			{
				return this._sparId;
			}
			set
			{
				this._sparId = value;
			}
		}

		/// <summary>
		/// A count of 0 writes nothing, and counts from 1 to 127 take a single varint byte after
		/// the tag.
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
