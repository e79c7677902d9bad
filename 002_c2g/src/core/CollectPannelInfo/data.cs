/*
 * Maps a five-member protobuf-net message: activityID, beginTime, endTime and getTimes as ints,
 * and activityName as a string, all marked required. Because they are required, the four ints are
 * written on every send even when zero. A parser matches each one by its tag, 1 to 5.
 */
namespace core.CollectPannelInfo
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="data")]
	public class data : global::ProtoBuf.IExtensible
	{
		public data()
		{
		}
		
		private int _activityID;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="activityID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int activityID
		{
			get { return _activityID; }
			set { _activityID = value; }
		}
		private int _beginTime;
		/// <summary>
		/// beginTime and endTime are plain varints without ZigZag. A value under 128 costs one
		/// byte, and any negative value costs ten.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="beginTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int beginTime
		{
			get { return _beginTime; }
			set { _beginTime = value; }
		}
		private int _endTime;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="endTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int endTime
		{
			get { return _endTime; }
			set { _endTime = value; }
		}
		/// <summary>
		/// activityName has no initializer, so it stays null on a new instance until it is
		/// assigned.
		/// </summary>
		private string _activityName;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name="activityName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string activityName
		{
			get { return _activityName; }
			set { _activityName = value; }
		}
		private int _getTimes;
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name="getTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int getTimes
		{
			get { return _getTimes; }
			set { _getTimes = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
