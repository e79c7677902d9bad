/*
 * Holds one protobuf-net message with an aid, two item lists, a status and a describe text,
 * matched by tag number. The two lists, conditon under tag 2 and rewards under tag 3, share one
 * element type. Only the tag tells them apart on the wire, so swapping the tags would quietly move
 * items from one list into the other.
 */
namespace core.CollectRewardInfo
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
		/// Each element goes out as its own tag 2 entry. An empty list writes nothing, and the
		/// receiver then sees an empty list rather than null.
		/// </summary>
		private readonly global::System.Collections.Generic.List<core.UniformItem.data> _conditon = new global::System.Collections.Generic.List<core.UniformItem.data>();
		[global::ProtoBuf.ProtoMember(2, Name="conditon", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<core.UniformItem.data> conditon
		{
			get { return _conditon; }
		}
		
		/// <summary>
		/// Like conditon, this list is read-only. Parsing adds to the existing instance instead of
		/// replacing it.
		/// </summary>
		private readonly global::System.Collections.Generic.List<core.UniformItem.data> _rewards = new global::System.Collections.Generic.List<core.UniformItem.data>();
		[global::ProtoBuf.ProtoMember(3, Name="rewards", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<core.UniformItem.data> rewards
		{
			get { return _rewards; }
		}
		
		private int _status;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name="status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int status
		{
			get { return _status; }
			set { _status = value; }
		}
		private string _describe;
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name="describe", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string describe
		{
			get { return _describe; }
			set { _describe = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
