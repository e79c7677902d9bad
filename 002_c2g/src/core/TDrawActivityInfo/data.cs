/*
 * Protobuf-net message for one draw activity record. It has required aid, title, beginTime,
 * endTime and lastReplenishtime, plus optional hasFreeTry and nextFreeTry ints that are omitted
 * when zero.
 */
using System;using ProtoBuf;using System.Collections.Generic;using System.ComponentModel;
namespace core
{
	namespace TDrawActivityInfo
	{
		
		[Serializable, ProtoContract(Name=@"data")]
		public partial class data : IExtensible
		{
			public data() {}
			
			private int _aid;
			[ProtoMember(1, IsRequired = true, Name=@"aid", DataFormat = DataFormat.TwosComplement)]
			public int aid
			{
				get { return _aid; }
				set { _aid = value; }
			}
			/// <summary>
			/// No initializer, so title is null on a fresh instance until assigned.
			/// </summary>
			private string _title;
			[ProtoMember(2, IsRequired = true, Name=@"title", DataFormat = DataFormat.Default)]
			public string title
			{
				get { return _title; }
				set { _title = value; }
			}
			/// <summary>
			/// Times are plain ints, and nothing here checks that endTime is not before beginTime.
			/// </summary>
			private int _beginTime;
			[ProtoMember(3, IsRequired = true, Name=@"beginTime", DataFormat = DataFormat.TwosComplement)]
			public int beginTime
			{
				get { return _beginTime; }
				set { _beginTime = value; }
			}
			private int _endTime;
			[ProtoMember(4, IsRequired = true, Name=@"endTime", DataFormat = DataFormat.TwosComplement)]
			public int endTime
			{
				get { return _endTime; }
				set { _endTime = value; }
			}
			private int _lastReplenishtime;
			[ProtoMember(5, IsRequired = true, Name=@"lastReplenishtime", DataFormat = DataFormat.TwosComplement)]
			public int lastReplenishtime
			{
				get { return _lastReplenishtime; }
				set { _lastReplenishtime = value; }
			}
			/// <summary>
			/// Tags jump from 5 to 10, leaving tags 6 to 9 unused by this class. Any that arrive
			/// are kept in the extension object rather than dropped.
			/// </summary>
			private int _hasFreeTry = default(int);
			[ProtoMember(10, IsRequired = false, Name=@"hasFreeTry", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
			public int hasFreeTry
			{
				get { return _hasFreeTry; }
				set { _hasFreeTry = value; }
			}
			/// <summary>
			/// Like hasFreeTry, this is written only when non-zero, and a reader that finds no tag
			/// 11 sees 0.
			/// </summary>
			private int _nextFreeTry = default(int);
			[ProtoMember(11, IsRequired = false, Name=@"nextFreeTry", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
			public int nextFreeTry
			{
				get { return _nextFreeTry; }
				set { _nextFreeTry = value; }
			}
			private IExtension extensionObject;
			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}
		
	}
	
}
