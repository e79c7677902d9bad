/*
 * Protobuf-net message carrying a beginTime and endTime pair, an activity number and a title
 * string, with storage that keeps unknown fields through a round trip.
 */
using System;
using ProtoBuf;

namespace core.ReturnPlayerPannel
{

    [Serializable, ProtoContract(Name = @"data")]
    public class data : IExtensible
    {
        private int _beginTime;
        private int _endTime;
        private int _activity;
        private string _title;
        private IExtension extensionObject;

        public data() { }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

        /// <summary>
        /// Required ints are always written, so a time of 0 is sent rather than dropped. Nothing
        /// here checks that endTime comes after beginTime.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"beginTime", DataFormat = DataFormat.TwosComplement)]
        public int beginTime
        {
            get => _beginTime;
            set => _beginTime = value;
        }
        [ProtoMember(2, IsRequired = true, Name = @"endTime", DataFormat = DataFormat.TwosComplement)]
        public int endTime
        {
            get => _endTime;
            set => _endTime = value;
        }
        [ProtoMember(3, IsRequired = true, Name = @"activity", DataFormat = DataFormat.TwosComplement)]
        public int activity
        {
            get => _activity;
            set => _activity = value;
        }
        /// <summary>
        /// title has no initializer, so a new object holds null until the title is set or read from
        /// input.
        /// </summary>
        [ProtoMember(4, IsRequired = true, Name = @"title", DataFormat = DataFormat.Default)]
        public string title
        {
            get => _title;
            set => _title = value;
        }
    }
}
