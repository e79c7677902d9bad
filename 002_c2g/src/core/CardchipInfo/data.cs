/*
 * Defines a small protobuf-net message pairing two required ints, chipId and count. Both are
 * always written, even when 0, and unknown tags are kept in the extension object.
 */
namespace core.CardchipInfo
{
	[System.Serializable]
	[global::ProtoBuf.ProtoContract(Name="data")]
	public class data : global::ProtoBuf.IExtensible
	{
		private int _chipId;

		private int _count;

		private global::ProtoBuf.IExtension extensionObject;

		public data()
		{
		}

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}

		[global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="chipId", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int chipId
		{
			get
			{
				return _chipId;
			}
			set
			{
				_chipId = value;
			}
		}

		/// <summary>
		/// A count of 0 still produces two bytes, the tag-2 key and a zero value byte, because the
		/// member is required.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired=true, Name="count", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int count
		{
			get
			{
				return _count;
			}
			set
			{
				_count = value;
			}
		}
	}
}
