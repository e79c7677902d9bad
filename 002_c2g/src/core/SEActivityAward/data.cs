/*
 * Protobuf-net message for an award entry: an awardID, a list of nested core.UniformItem.data
 * messages, two prices, a status code and a description string. The scalars and the string are
 * required, and the list is get-only.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace core.SEActivityAward
{

    [Serializable, ProtoContract(Name = @"data")]
    public class data : IExtensible
    {
        private int _awardID;
        /// <summary>
        /// The list holds nested message objects, not ints. Each element is written as a
        /// length-delimited submessage under tag 2. The list is never null, because it is created
        /// here and has no setter.
        /// </summary>
        private readonly List<core.UniformItem.data> _itemList = new List<core.UniformItem.data>();
        private int _price;
        private int _rebatePrice;
        private int _status;
        private string _describe;
        private IExtension extensionObject;

        public data() { }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

        [ProtoMember(1, IsRequired = true, Name = @"awardID", DataFormat = DataFormat.TwosComplement)]
        public int awardID
        {
            get => _awardID;
            set => _awardID = value;
        }

        /// <summary>
        /// DataFormat.Default is the format protobuf-net uses for nested messages. Deserializing
        /// onto a reused object adds the new items after the existing ones.
        /// </summary>
        [ProtoMember(2, Name = @"itemList", DataFormat = DataFormat.Default)]
        public List<core.UniformItem.data> itemList
        {
            get => _itemList;
        }
        [ProtoMember(3, IsRequired = true, Name = @"price", DataFormat = DataFormat.TwosComplement)]
        public int price
        {
            get => _price;
            set => _price = value;
        }
        /// <summary>
        /// rebatePrice is stored separately from price; nothing here derives it from price or keeps
        /// it below price.
        /// </summary>
        [ProtoMember(4, IsRequired = true, Name = @"rebatePrice", DataFormat = DataFormat.TwosComplement)]
        public int rebatePrice
        {
            get => _rebatePrice;
            set => _rebatePrice = value;
        }
        [ProtoMember(5, IsRequired = true, Name = @"status", DataFormat = DataFormat.TwosComplement)]
        public int status
        {
            get => _status;
            set => _status = value;
        }
        /// <summary>
        /// describe has no initializer, so it starts as null until it is set or read.
        /// </summary>
        [ProtoMember(6, IsRequired = true, Name = @"describe", DataFormat = DataFormat.Default)]
        public string describe
        {
            get => _describe;
            set => _describe = value;
        }
    }
}
