/*
 * Defines a five-member protobuf-net message in which every member is required: id, cid and price
 * as ints, playerName as a string, and mercenaryType as a core.ProtoEnum.MercenaryType value.
 * Members are matched by tags 1 to 5, so those numbers must not change.
 */
namespace core.CommissionInfo
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="data")]
	public class data : global::ProtoBuf.IExtensible
	{
		public data()
		{
		}
		
		private int _id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int id
		{
			get { return _id; }
			set { _id = value; }
		}
		private int _cid;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="cid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int cid
		{
			get { return _cid; }
			set { _cid = value; }
		}
		/// <summary>
		/// playerName starts as null on a new instance, since the field has no initializer.
		/// </summary>
		private string _playerName;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="playerName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string playerName
		{
			get { return _playerName; }
			set { _playerName = value; }
		}
		private int _price;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name="price", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int price
		{
			get { return _price; }
			set { _price = value; }
		}
		/// <summary>
		/// The enum travels as its numeric value in a varint under tag 5. Renaming an enum member
		/// leaves the wire alone, but renumbering one changes what the other side decodes.
		/// </summary>
		private core.ProtoEnum.MercenaryType _mercenaryType;
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name="mercenaryType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public core.ProtoEnum.MercenaryType mercenaryType
		{
			get { return _mercenaryType; }
			set { _mercenaryType = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
