/*
 * Describes one protobuf-net message that mixes two member styles. aid, title, beginTime and
 * endTime, under tags 1 to 4, are required and always written. elementLvOpen, endlessLvOpen,
 * trialLvOpen and tjarenaOpen, under tags 5 to 8, are optional ints with a default of 0. The
 * optional four are left off the wire when 0, so a reader sees 0 both for a sender that set 0 and
 * for one that never set them. No member depends on another; each property is a plain field pair.
 */
namespace core.DCActivityInfo
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="data")]
	public class data : global::ProtoBuf.IExtensible
	{
		public data()
		{
		}
		
		private int _aid;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="aid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int aid
		{
			get { return _aid; }
			set { _aid = value; }
		}
		/// <summary>
		/// title is a required string with no initializer, so a fresh instance holds null until it
		/// is set or parsed.
		/// </summary>
		private string _title;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="title", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string title
		{
			get { return _title; }
			set { _title = value; }
		}
		/// <summary>
		/// beginTime and endTime are required and therefore written even when zero, unlike the
		/// optional ints that follow.
		/// </summary>
		private int _beginTime;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="beginTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int beginTime
		{
			get { return _beginTime; }
			set { _beginTime = value; }
		}
		private int _endTime;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name="endTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int endTime
		{
			get { return _endTime; }
			set { _endTime = value; }
		}
		/// <summary>
		/// This member is optional, with DefaultValue 0 matching its initializer. A value of 1
		/// costs two bytes, the key 0x28 for tag 5 and the value 0x01, while 0 costs none.
		/// </summary>
		private int _elementLvOpen = default(int);
		[global::System.ComponentModel.DefaultValue(default(int))]
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name="elementLvOpen", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int elementLvOpen
		{
			get { return _elementLvOpen; }
			set { _elementLvOpen = value; }
		}
		private int _endlessLvOpen = default(int);
		[global::System.ComponentModel.DefaultValue(default(int))]
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name="endlessLvOpen", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int endlessLvOpen
		{
			get { return _endlessLvOpen; }
			set { _endlessLvOpen = value; }
		}
		private int _trialLvOpen = default(int);
		[global::System.ComponentModel.DefaultValue(default(int))]
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name="trialLvOpen", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int trialLvOpen
		{
			get { return _trialLvOpen; }
			set { _trialLvOpen = value; }
		}
		/// <summary>
		/// tjarenaOpen uses tag 8, the highest here. Its key, 0x40, still fits in one byte because
		/// every tag below 16 does.
		/// </summary>
		private int _tjarenaOpen = default(int);
		[global::System.ComponentModel.DefaultValue(default(int))]
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name="tjarenaOpen", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int tjarenaOpen
		{
			get { return _tjarenaOpen; }
			set { _tjarenaOpen = value; }
		}

		/// <summary>
		/// Holds members under tags this class does not declare, so they are written back when the
		/// message is re-serialized.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
