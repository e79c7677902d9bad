/*
 * Describes one protobuf-net message of six required ints, which CardInfo carries as a repeated
 * list. Every member is written on each serialization whatever its value. Unknown tags from an
 * incoming message are parked in the extension object and written back out.
 */
namespace core.CardBreakInfo
{
	[System.Serializable]
	[global::ProtoBuf.ProtoContract(Name="data")]
	public class data : global::ProtoBuf.IExtensible
	{
		private int _cardSid;

		private int _bId;

		private int _breakTypeID;

		private int _breakType;

		private int _breakPro;

		private int _proValue;

		private global::ProtoBuf.IExtension extensionObject;

		public data()
		{
		}

		/// <summary>
		/// protobuf-net calls this to reach the unknown-field store. Passing true allocates the
		/// store through the ref field on first use, while passing false leaves a null field
		/// untouched.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}

		/// <summary>
		/// TwosComplement encodes as a plain varint, so small non-negative values such as 5 fit in
		/// one byte, but a negative value such as -1 always takes ten bytes.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="cardSid", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int cardSid
		{
			get
			{
				return _cardSid;
			}
			set
			{
				_cardSid = value;
			}
		}

		[global::ProtoBuf.ProtoMember(2, IsRequired=true, Name="bId", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int bId
		{
			get
			{
				return _bId;
			}
			set
			{
				_bId = value;
			}
		}

		[global::ProtoBuf.ProtoMember(3, IsRequired=true, Name="breakTypeID", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int breakTypeID
		{
			get
			{
				return _breakTypeID;
			}
			set
			{
				_breakTypeID = value;
			}
		}

		[global::ProtoBuf.ProtoMember(4, IsRequired=true, Name="breakType", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int breakType
		{
			get
			{
				return _breakType;
			}
			set
			{
				_breakType = value;
			}
		}

		[global::ProtoBuf.ProtoMember(5, IsRequired=true, Name="breakPro", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int breakPro
		{
			get
			{
				return _breakPro;
			}
			set
			{
				_breakPro = value;
			}
		}

		[global::ProtoBuf.ProtoMember(6, IsRequired=true, Name="proValue", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int proValue
		{
			get
			{
				return _proValue;
			}
			set
			{
				_proValue = value;
			}
		}
	}
}
