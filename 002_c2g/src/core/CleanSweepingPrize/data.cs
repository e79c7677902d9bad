/*
 * Defines one protobuf-net message that pairs a sweepingIndex number with a list of
 * core.FightPrize.data entries. The serializer matches members by their tag numbers, so tags 1 and
 * 2 must stay fixed for sender and receiver to agree.
 */
namespace core.CleanSweepingPrize
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="data")]
	public class data : global::ProtoBuf.IExtensible
	{
		public data()
		{
		}
		
		private uint _sweepingIndex;
		/// <summary>
		/// The member is required, so it is written even when zero. As an unsigned varint, 5 takes
		/// one byte and 300 takes two.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="sweepingIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint sweepingIndex
		{
			get { return _sweepingIndex; }
			set { _sweepingIndex = value; }
		}
		/// <summary>
		/// The list has only a getter, so it is never null. Each element is written as its own tag
		/// 2 entry, and an empty list adds no bytes.
		/// </summary>
		private readonly global::System.Collections.Generic.List<core.FightPrize.data> _prizeList = new global::System.Collections.Generic.List<core.FightPrize.data>();
		[global::ProtoBuf.ProtoMember(2, Name="prizeList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<core.FightPrize.data> prizeList
		{
			get { return _prizeList; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
