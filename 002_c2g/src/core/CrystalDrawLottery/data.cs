/*
 * Models one protobuf-net message with eleven tags: seven required ints, two required strings, and
 * two read-only lists. It nests other contracts: gridAwardList holds core.UniformItem.data items
 * and awardedList holds core.CrystalDrawAwarded.data entries. Each entry is encoded separately
 * under its list's tag. Tags run from 1 to 11 with no gaps, so a new member needs a number above
 * 11.
 */
namespace core.CrystalDrawLottery
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="data")]
	public class data : global::ProtoBuf.IExtensible
	{
		public data()
		{
		}
		
		/// <summary>
		/// beginTime and endTime are required ints, written as varints even when zero. A negative
		/// value would take ten bytes.
		/// </summary>
		private int _beginTime;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="beginTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int beginTime
		{
			get { return _beginTime; }
			set { _beginTime = value; }
		}
		private int _endTime;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="endTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int endTime
		{
			get { return _endTime; }
			set { _endTime = value; }
		}
		private int _pond;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="pond", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int pond
		{
			get { return _pond; }
			set { _pond = value; }
		}
		private int _freeDrawNum;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name="freeDrawNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int freeDrawNum
		{
			get { return _freeDrawNum; }
			set { _freeDrawNum = value; }
		}
		private int _onceCrystalConsume;
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name="onceCrystalConsume", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int onceCrystalConsume
		{
			get { return _onceCrystalConsume; }
			set { _onceCrystalConsume = value; }
		}
		/// <summary>
		/// lastPrizeWinner has no initializer, so it is null on a fresh instance until set or
		/// parsed.
		/// </summary>
		private string _lastPrizeWinner;
		[global::ProtoBuf.ProtoMember(6, IsRequired = true, Name="lastPrizeWinner", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string lastPrizeWinner
		{
			get { return _lastPrizeWinner; }
			set { _lastPrizeWinner = value; }
		}
		/// <summary>
		/// Both lists have only a getter, and a parser fills them in place. They are never null,
		/// only empty when the message had no entries under tags 7 or 8.
		/// </summary>
		private readonly global::System.Collections.Generic.List<core.UniformItem.data> _gridAwardList = new global::System.Collections.Generic.List<core.UniformItem.data>();
		[global::ProtoBuf.ProtoMember(7, Name="gridAwardList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<core.UniformItem.data> gridAwardList
		{
			get { return _gridAwardList; }
		}
		
		/// <summary>
		/// Each element here is a core.CrystalDrawAwarded.data. Parsing appends to this existing
		/// list, so reusing an instance for a second parse keeps the earlier entries.
		/// </summary>
		private readonly global::System.Collections.Generic.List<core.CrystalDrawAwarded.data> _awardedList = new global::System.Collections.Generic.List<core.CrystalDrawAwarded.data>();
		[global::ProtoBuf.ProtoMember(8, Name="awardedList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<core.CrystalDrawAwarded.data> awardedList
		{
			get { return _awardedList; }
		}
		
		/// <summary>
		/// tenCrystalConsume takes tag 9 although it is declared after both lists. Tag numbers
		/// alone decide how the member is matched.
		/// </summary>
		private int _tenCrystalConsume;
		[global::ProtoBuf.ProtoMember(9, IsRequired = true, Name="tenCrystalConsume", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int tenCrystalConsume
		{
			get { return _tenCrystalConsume; }
			set { _tenCrystalConsume = value; }
		}
		private int _aid;
		[global::ProtoBuf.ProtoMember(10, IsRequired = true, Name="aid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int aid
		{
			get { return _aid; }
			set { _aid = value; }
		}
		private string _title;
		[global::ProtoBuf.ProtoMember(11, IsRequired = true, Name="title", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string title
		{
			get { return _title; }
			set { _title = value; }
		}

		/// <summary>
		/// Keeps any members whose tags this class does not declare, so they are written back out
		/// on re-serialization.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
