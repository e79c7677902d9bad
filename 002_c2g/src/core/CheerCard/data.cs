/*
 * Defines a protobuf-net message of three required ints: type, No and sId. CardTeamInfo holds
 * these in its cheers list, and all three members are written on every serialization, even when 0.
 */
namespace core.CheerCard
{
	[System.Serializable]
	[global::ProtoBuf.ProtoContract(Name="data")]
	public class data : global::ProtoBuf.IExtensible
	{
		private int _type;

		private int _No;

		private int _sId;

		private global::ProtoBuf.IExtension extensionObject;

		public data()
		{
		}

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}

		[global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="type", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int type
		{
			get
			{
				return _type;
			}
			set
			{
				_type = value;
			}
		}

		/// <summary>
		/// Tag 2 alone identifies this member on the wire. A value of 0 still emits a key byte and
		/// a zero byte because the member is required.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired=true, Name="No", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int No
		{
			get
			{
				return _No;
			}
			set
			{
				_No = value;
			}
		}

		[global::ProtoBuf.ProtoMember(3, IsRequired=true, Name="sId", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int sId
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
	}
}
