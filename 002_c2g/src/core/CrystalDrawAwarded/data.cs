/*
 * Represents a two-member protobuf-net message: a required name string under tag 1 and a required
 * gridNo int under tag 2. core.CrystalDrawLottery.data keeps a list of these in awardedList.
 */
namespace core.CrystalDrawAwarded
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="data")]
	public class data : global::ProtoBuf.IExtensible
	{
		public data()
		{
		}
		
		private string _name;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string name
		{
			get { return _name; }
			set { _name = value; }
		}
		private int _gridNo;
		/// <summary>
		/// gridNo is written as a varint even when zero, because it is required.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="gridNo", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int gridNo
		{
			get { return _gridNo; }
			set { _gridNo = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
