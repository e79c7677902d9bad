/*
 * A protobuf-net message named data with ten fields. Tags 1 to 6 are optional ints: an isOpen
 * flag, a begin and end month and day, and a seconds count. Tag 7 is a repeated list of
 * core.ConsumeActivityInfo.data. Tags 8 to 10 are strings: activityTitle, activityName and
 * explain. Ints equal to 0 and empty strings are left off the wire, and the strings start as
 * string.Empty, so a fresh or decoded object never returns null from them unless one is set.
 */
#pragma warning disable CS1591, CS0612, CS3021

namespace c2g.S_QueryConsumeActivity
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"data")]
    public class data : global::ProtoBuf.IExtensible
    {
        private int _isOpen;
        /// <summary>
        /// isOpen is an int, not a bool, so any value passes through unchanged; only 0 is omitted
        /// on the wire.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"isOpen", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int isOpen
        {
            get { return _isOpen; }
            set { _isOpen = value; }
        }
        private int _beginMonth;
        /// <summary>
        /// Month and day are separate ints with no year, and nothing here checks their ranges, so a
        /// month of 0 or 13 is carried as is.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"beginMonth", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int beginMonth
        {
            get { return _beginMonth; }
            set { _beginMonth = value; }
        }
        private int _beginDay;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"beginDay", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int beginDay
        {
            get { return _beginDay; }
            set { _beginDay = value; }
        }
        private int _endMonth;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"endMonth", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int endMonth
        {
            get { return _endMonth; }
            set { _endMonth = value; }
        }
        private int _endDay;
        /// <summary>
        /// A day of 0 is not written and reads back the same as a missing day.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"endDay", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int endDay
        {
            get { return _endDay; }
            set { _endDay = value; }
        }
        private int _lefetSeconds;
        /// <summary>
        /// The name is spelled lefetSeconds in both the property and the wire Name string.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"lefetSeconds", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int lefetSeconds
        {
            get { return _lefetSeconds; }
            set { _lefetSeconds = value; }
        }
        private readonly global::System.Collections.Generic.List<core.ConsumeActivityInfo.data> _infos = new global::System.Collections.Generic.List<core.ConsumeActivityInfo.data>();
        /// <summary>
        /// Entries go out as separate tag-7 fields and are appended in order on reading.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, Name = @"infos", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<core.ConsumeActivityInfo.data> infos
        {
            get { return _infos; }
        }

        /// <summary>
        /// Starting at string.Empty and matching DefaultValue("") means an unset title is not
        /// serialized and reads back as "".
        /// </summary>
        private string _activityTitle = string.Empty;
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"activityTitle", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string activityTitle
        {
            get { return _activityTitle; }
            set { _activityTitle = value; }
        }
        private string _activityName = string.Empty;
        /// <summary>
        /// Same rule as activityTitle: an empty name is omitted on write and restored as "" on
        /// read.
        /// </summary>
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"activityName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string activityName
        {
            get { return _activityName; }
            set { _activityName = value; }
        }
        private string _explain = string.Empty;
        /// <summary>
        /// Strings go out as length-prefixed UTF-8, so a long explain text adds its full byte
        /// length to the message.
        /// </summary>
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"explain", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string explain
        {
            get { return _explain; }
            set { _explain = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}

#pragma warning restore CS1591, CS0612, CS3021
