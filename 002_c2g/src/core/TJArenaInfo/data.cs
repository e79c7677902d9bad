/*
 * Protobuf-net message with six required int counters (status, remain, grade, win, lose, winTotal)
 * that are always written. The optional lastWin and sweepStatus are omitted when zero.
 */
using System;using ProtoBuf;using System.Collections.Generic;using System.ComponentModel;
namespace core
{
	namespace TJArenaInfo
	{
		
		[Serializable, ProtoContract(Name=@"data")]
		public partial class data : IExtensible
		{
			public data() {}
			
			private int _status;
			[ProtoMember(1, IsRequired = true, Name=@"status", DataFormat = DataFormat.TwosComplement)]
			public int status
			{
				get { return _status; }
				set { _status = value; }
			}
			private int _remain;
			[ProtoMember(2, IsRequired = true, Name=@"remain", DataFormat = DataFormat.TwosComplement)]
			public int remain
			{
				get { return _remain; }
				set { _remain = value; }
			}
			private int _grade;
			[ProtoMember(3, IsRequired = true, Name=@"grade", DataFormat = DataFormat.TwosComplement)]
			public int grade
			{
				get { return _grade; }
				set { _grade = value; }
			}
			/// <summary>
			/// win, lose and winTotal are stored independently. Nothing here ties winTotal to win
			/// or keeps any of them non-negative, and a negative value under TwosComplement encodes
			/// as ten bytes.
			/// </summary>
			private int _win;
			[ProtoMember(4, IsRequired = true, Name=@"win", DataFormat = DataFormat.TwosComplement)]
			public int win
			{
				get { return _win; }
				set { _win = value; }
			}
			private int _lose;
			[ProtoMember(5, IsRequired = true, Name=@"lose", DataFormat = DataFormat.TwosComplement)]
			public int lose
			{
				get { return _lose; }
				set { _lose = value; }
			}
			private int _winTotal;
			[ProtoMember(6, IsRequired = true, Name=@"winTotal", DataFormat = DataFormat.TwosComplement)]
			public int winTotal
			{
				get { return _winTotal; }
				set { _winTotal = value; }
			}
			/// <summary>
			/// Optional, with DefaultValue 0 matching the initializer, so lastWin 0 is not sent and
			/// an absent tag 7 reads back as 0. Zero and missing cannot be told apart.
			/// </summary>
			private int _lastWin = default(int);
			[ProtoMember(7, IsRequired = false, Name=@"lastWin", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
			public int lastWin
			{
				get { return _lastWin; }
				set { _lastWin = value; }
			}
			private int _sweepStatus = default(int);
			[ProtoMember(8, IsRequired = false, Name=@"sweepStatus", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
			public int sweepStatus
			{
				get { return _sweepStatus; }
				set { _sweepStatus = value; }
			}
			/// <summary>
			/// Unmapped tags land here and round-trip on the next write.
			/// </summary>
			private IExtension extensionObject;
			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}
		
	}
	
}
