/*
 * Protobuf-net message for one arena defender entry with six required fields, each written on
 * every serialization even when zero.
 */
using System;using ProtoBuf;using System.Collections.Generic;
namespace core
{
	namespace TJArenaDefender
	{
		
		[Serializable, ProtoContract(Name=@"data")]
		public partial class data : IExtensible
		{
			public data() {}
			
			private int _pos;
			[ProtoMember(1, IsRequired = true, Name=@"pos", DataFormat = DataFormat.TwosComplement)]
			public int pos
			{
				get { return _pos; }
				set { _pos = value; }
			}
			/// <summary>
			/// cid here is a long, while core.TDCActivityRankInfo.data declares its cid as int, so
			/// moving a value between them needs a range check.
			/// </summary>
			private long _cid;
			[ProtoMember(2, IsRequired = true, Name=@"cid", DataFormat = DataFormat.TwosComplement)]
			public long cid
			{
				get { return _cid; }
				set { _cid = value; }
			}
			/// <summary>
			/// Required but with no initializer, so name is null on a new instance until set.
			/// </summary>
			private string _name;
			[ProtoMember(3, IsRequired = true, Name=@"name", DataFormat = DataFormat.Default)]
			public string name
			{
				get { return _name; }
				set { _name = value; }
			}
			private int _icon;
			[ProtoMember(4, IsRequired = true, Name=@"icon", DataFormat = DataFormat.TwosComplement)]
			public int icon
			{
				get { return _icon; }
				set { _icon = value; }
			}
			private int _grade;
			[ProtoMember(5, IsRequired = true, Name=@"grade", DataFormat = DataFormat.TwosComplement)]
			public int grade
			{
				get { return _grade; }
				set { _grade = value; }
			}
			private int _score;
			[ProtoMember(6, IsRequired = true, Name=@"score", DataFormat = DataFormat.TwosComplement)]
			public int score
			{
				get { return _score; }
				set { _score = value; }
			}
			/// <summary>
			/// Keeps any unrecognised tags so they survive a read followed by a write.
			/// </summary>
			private IExtension extensionObject;
			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}
		
	}
	
}
