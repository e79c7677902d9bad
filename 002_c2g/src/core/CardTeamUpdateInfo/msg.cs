/*
 * Holds one protobuf-net message of five required members: a 64-bit sId followed by old and
 * current values of two ints. All five are written on every serialization, and tags the class does
 * not declare are kept in the extension object.
 */
namespace core.CardTeamUpdateInfo
{
	[System.Serializable]
	[global::ProtoBuf.ProtoContract(Name="msg")]
	public class msg : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Unlike the int sId members of the card messages, this one is a long, so values above
		/// 2147483647 fit. As a varint, a long of up to 127 still takes a single byte.
		/// </summary>
		private long _sId;

		private int _oldExp;

		private int _currExp;

		private int _oldGrade;

		private int _currGrade;

		private global::ProtoBuf.IExtension extensionObject;

		public msg()
		{
		}

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}

		[global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="sId", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public long sId
		{
			get
			{
				return _sId;
			}
			set
			{
				_sId = value;
			}
		}

		[global::ProtoBuf.ProtoMember(2, IsRequired=true, Name="oldExp", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int oldExp
		{
			get
			{
				return _oldExp;
			}
			set
			{
				_oldExp = value;
			}
		}

		[global::ProtoBuf.ProtoMember(3, IsRequired=true, Name="currExp", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int currExp
		{
			get
			{
				return _currExp;
			}
			set
			{
				_currExp = value;
			}
		}

		[global::ProtoBuf.ProtoMember(4, IsRequired=true, Name="oldGrade", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int oldGrade
		{
			get
			{
				return _oldGrade;
			}
			set
			{
				_oldGrade = value;
			}
		}

		[global::ProtoBuf.ProtoMember(5, IsRequired=true, Name="currGrade", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int currGrade
		{
			get
			{
				return _currGrade;
			}
			set
			{
				_currGrade = value;
			}
		}
	}
}
