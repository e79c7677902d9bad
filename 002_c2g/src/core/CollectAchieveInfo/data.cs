/*
 * Carries one protobuf-net message with six tagged members: four required ints, a required
 * describe string, and a read-only rewards list of core.UniformItem.data. The library reads and
 * writes members by tag number, not by property name, so renaming a property leaves the wire
 * format alone. The class holds no logic of its own; every member is a plain field and property
 * pair.
 */
namespace core.CollectAchieveInfo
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
		private int _needTimes;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="needTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int needTimes
		{
			get { return _needTimes; }
			set { _needTimes = value; }
		}
		/// <summary>
		/// The list has no setter, so one instance lives as long as the object. Parsing appends
		/// decoded items to it, which means parsing into a reused object keeps the items already
		/// there.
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
		/// <summary>
		/// describe has no initializer, so a new instance holds null until it is set or parsed.
		/// </summary>
		private string _describe;
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name="describe", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string describe
		{
			get { return _describe; }
			set { _describe = value; }
		}
		private int _sumTimes;
		[global::ProtoBuf.ProtoMember(6, IsRequired = true, Name="sumTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int sumTimes
		{
			get { return _sumTimes; }
			set { _sumTimes = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// Stores fields under tags this class does not declare, so they survive a parse and
		/// re-serialize. When nothing is stored and createIfMissing is false, it returns null.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
