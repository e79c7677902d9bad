/*
 * Carries one chat entry as a protobuf-net message. It has nine required members under tags 1 to
 * 9, mixing ints, a long and three strings, then an optional int under tag 10 with a default of 0.
 * The serializer fills the object through its setters after the empty constructor. The extension
 * object holds any tags this class does not declare so they can be written back out.
 */
namespace core.ChatInfo
{
	[System.Serializable]
	[global::ProtoBuf.ProtoContract(Name="data")]
	public class data : global::ProtoBuf.IExtensible
	{
		private int _chatType;

		/// <summary>
		/// This field is a long, unlike the int fields around it, so values beyond the int range
		/// fit.
		/// </summary>
		private long _senderCId;

		private string _senderName;

		private string _senderGuildName;

		private int _senderLvl;

		private int _senderVipLvl;

		private int _senderIcon;

		private string _message;

		private int _sendTime;

		private int _channel;

		private global::ProtoBuf.IExtension extensionObject;

		public data()
		{
		}

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}

		[global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="chatType", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int chatType
		{
			get
			{
				return _chatType;
			}
			set
			{
				_chatType = value;
			}
		}

		[global::ProtoBuf.ProtoMember(2, IsRequired=true, Name="senderCId", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public long senderCId
		{
			get
			{
				return _senderCId;
			}
			set
			{
				_senderCId = value;
			}
		}

		/// <summary>
		/// String members travel as length-prefixed UTF-8. A non-ASCII character takes two or more
		/// bytes, so the prefix counts bytes, not characters.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired=true, Name="senderName", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public string senderName
		{
			get
			{
				return _senderName;
			}
			set
			{
				_senderName = value;
			}
		}

		[global::ProtoBuf.ProtoMember(4, IsRequired=true, Name="senderGuildName", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public string senderGuildName
		{
			get
			{
				return _senderGuildName;
			}
			set
			{
				_senderGuildName = value;
			}
		}

		[global::ProtoBuf.ProtoMember(5, IsRequired=true, Name="senderLvl", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int senderLvl
		{
			get
			{
				return _senderLvl;
			}
			set
			{
				_senderLvl = value;
			}
		}

		[global::ProtoBuf.ProtoMember(6, IsRequired=true, Name="senderVipLvl", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int senderVipLvl
		{
			get
			{
				return _senderVipLvl;
			}
			set
			{
				_senderVipLvl = value;
			}
		}

		[global::ProtoBuf.ProtoMember(7, IsRequired=true, Name="senderIcon", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int senderIcon
		{
			get
			{
				return _senderIcon;
			}
			set
			{
				_senderIcon = value;
			}
		}

		/// <summary>
		/// This class puts no length limit on the message text. A 200-byte body gets a two-byte
		/// length prefix, since 200 exceeds the 127 that one varint byte holds.
		/// </summary>
		[global::ProtoBuf.ProtoMember(8, IsRequired=true, Name="message", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public string message
		{
			get
			{
				return _message;
			}
			set
			{
				_message = value;
			}
		}

		[global::ProtoBuf.ProtoMember(9, IsRequired=true, Name="sendTime", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int sendTime
		{
			get
			{
				return _sendTime;
			}
			set
			{
				_sendTime = value;
			}
		}

		/// <summary>
		/// Optional: a channel of 0 is left out of the output, and a missing tag 10 reads as 0, so
		/// messages that never set it still decode.
		/// </summary>
		[global::ProtoBuf.ProtoMember(10, IsRequired=false, Name="channel", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(0)]
		public int channel
		{
			get
			{
				return _channel;
			}
			set
			{
				_channel = value;
			}
		}
	}
}
