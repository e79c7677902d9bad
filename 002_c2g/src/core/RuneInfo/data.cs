/*
 * Protobuf-net message pairing a runeId with a count, both required ints, plus storage for unknown
 * fields.
 */
using System;
using ProtoBuf;

namespace core.RuneInfo
{

    [Serializable, ProtoContract(Name = @"data")]
    public class data : IExtensible
    {
        private int _runeId;
        private int _count;
        private IExtension extensionObject;

        public data() { }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

        /// <summary>
        /// Both tags are required, so a count of 0 is still written. The class does not check the
        /// range of either value.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"runeId", DataFormat = DataFormat.TwosComplement)]
        public int runeId
        {
            get => _runeId;
            set => _runeId = value;
        }
        [ProtoMember(2, IsRequired = true, Name = @"count", DataFormat = DataFormat.TwosComplement)]
        public int count
        {
            get => _count;
            set => _count = value;
        }
    }
}
