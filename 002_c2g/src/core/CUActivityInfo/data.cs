/*
 * Carries one protobuf-net message whose six members are all required: two strings and four ints,
 * including a begin and end pair. The serializer creates it through the empty constructor and sets
 * each member by tag through its setter, while the extension slot keeps any tags this class does
 * not declare.
 */
namespace core.CUActivityInfo
{
	[System.Serializable]
	[global::ProtoBuf.ProtoContract(Name="data")]
	public class data : global::ProtoBuf.IExtensible
	{
		private int _aid;

		private string _title;

		private int _beginTime;

		private int _endTime;

		private string _clientVersion;

		private int _tlvLimit;

		private global::ProtoBuf.IExtension extensionObject;

		public data()
		{
		}

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}

		/// <summary>
		/// Required members are written even when they hold the default, so an aid of 0 still costs
		/// a key byte plus a one-byte varint.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="aid", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int aid
		{
			get
			{
				return _aid;
			}
			set
			{
				_aid = value;
			}
		}

		/// <summary>
		/// Strings go on the wire as length-prefixed UTF-8, so a five-character ASCII title takes
		/// one key byte, one length byte and five data bytes.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired=true, Name="title", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public string title
		{
			get
			{
				return _title;
			}
			set
			{
				_title = value;
			}
		}

		[global::ProtoBuf.ProtoMember(3, IsRequired=true, Name="beginTime", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int beginTime
		{
			get
			{
				return _beginTime;
			}
			set
			{
				_beginTime = value;
			}
		}

		[global::ProtoBuf.ProtoMember(4, IsRequired=true, Name="endTime", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int endTime
		{
			get
			{
				return _endTime;
			}
			set
			{
				_endTime = value;
			}
		}

		[global::ProtoBuf.ProtoMember(5, IsRequired=true, Name="clientVersion", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public string clientVersion
		{
			get
			{
				return _clientVersion;
			}
			set
			{
				_clientVersion = value;
			}
		}

		[global::ProtoBuf.ProtoMember(6, IsRequired=true, Name="tlvLimit", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int tlvLimit
		{
			get
			{
				return _tlvLimit;
			}
			set
			{
				_tlvLimit = value;
			}
		}
	}
}
