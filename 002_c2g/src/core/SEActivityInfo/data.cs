/*
 * Protobuf-net message with an aid, a title and a beginTime and endTime pair, all required, plus
 * storage that keeps unknown tags through a round trip.
 */
using System;
using ProtoBuf;

namespace core.SEActivityInfo
{

    [Serializable, ProtoContract(Name = @"data")]
    public class data : IExtensible
    {
        private int _aid;
        private string _title;
        private int _beginTime;
        private int _endTime;
        private IExtension extensionObject;

        public data() { }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

        /// <summary>
        /// aid is only an int. Nothing in this class links it to other messages, so matching it
        /// against other records is up to the callers.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"aid", DataFormat = DataFormat.TwosComplement)]
        public int aid
        {
            get => _aid;
            set => _aid = value;
        }
        /// <summary>
        /// title is null on a new object. The two times are plain ints, with no check that endTime
        /// follows beginTime.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"title", DataFormat = DataFormat.Default)]
        public string title
        {
            get => _title;
            set => _title = value;
        }
        [ProtoMember(3, IsRequired = true, Name = @"beginTime", DataFormat = DataFormat.TwosComplement)]
        public int beginTime
        {
            get => _beginTime;
            set => _beginTime = value;
        }
        [ProtoMember(4, IsRequired = true, Name = @"endTime", DataFormat = DataFormat.TwosComplement)]
        public int endTime
        {
            get => _endTime;
            set => _endTime = value;
        }
    }
}
