/*
 * Packs one protobuf-net message: id, consumeLimit and achieved as required ints, plus a read-only
 * rewards list of core.UniformItem.data under tag 3. Tag numbers, not the order or names of the
 * properties, decide how members match between sender and receiver.
 */
namespace core.ConsumeActivityInfo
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
		private int _consumeLimit;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="consumeLimit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int consumeLimit
		{
			get { return _consumeLimit; }
			set { _consumeLimit = value; }
		}
		/// <summary>
		/// The list is created with the object and never replaced. An absent tag 3 leaves it empty
		/// rather than null.
		/// </summary>
		private readonly global::System.Collections.Generic.List<core.UniformItem.data> _rewards = new global::System.Collections.Generic.List<core.UniformItem.data>();
		[global::ProtoBuf.ProtoMember(3, Name="rewards", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<core.UniformItem.data> rewards
		{
			get { return _rewards; }
		}
		
		/// <summary>
		/// achieved uses tag 4 and is declared after the list. Members are matched by tag, so their
		/// order in the class has no effect on parsing.
		/// </summary>
		private int _achieved;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name="achieved", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int achieved
		{
			get { return _achieved; }
			set { _achieved = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
