/*
 * Holds one protobuf-net message with free-draw counters, remaining times, draw rates, begin and
 * end dates, open flags and a card id list, plus storage for unknown fields. Every scalar member
 * is optional. When writing, protobuf-net skips a member whose value equals its DefaultValue (0 or
 * false). When the member is absent from the input, the field keeps its initializer, so a zero and
 * a missing value read back the same. The single list is get-only, and protobuf-net fills it by
 * adding decoded items to the instance the object already holds.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace core.RandomCardInfo
{

    /// <summary>
    /// Several classes in the core namespaces share the class and contract name data, and only the
    /// namespace separates them, so other code refers to this one as core.RandomCardInfo.data.
    /// </summary>
    [Serializable, ProtoContract(Name = @"data")]
    public class data : IExtensible
    {
        /// <summary>
        /// Each initializer matches the DefaultValue on its property. If one changed without the
        /// other, a value equal to the attribute would be dropped on write, and the reader would
        /// fall back to the different initializer, so the value would not round-trip.
        /// </summary>
        private int _goldFreeDraw = default(int);
        private int _goldFreeDrawRemainTime = default(int);
        private int _crystalFreeDraw = default(int);
        private int _crystalFreeDrawRemainTime = default(int);
        private int _nextDrawRareCardTimes = default(int);
        private int _crystalDrawCardRate = default(int);
        private int _magicDrawCardRate = default(int);
        /// <summary>
        /// The begin and end dates are plain ints; nothing here checks that the end is not before
        /// the begin or ties either one to isMagicDrawOpen.
        /// </summary>
        private int _magicDrawBeginDate = default(int);
        private int _magicDrawEndDate = default(int);
        private bool _isMagicDrawOpen = (bool)false;
        /// <summary>
        /// The list is readonly and has no setter, so it is never null and callers add to this one
        /// instance. Deserializing onto an existing object appends to what it already holds rather
        /// than replacing it.
        /// </summary>
        private readonly List<int> _magicDrawCards = new List<int>();
        private bool _hasFirstTenCrystalDraw = (bool)false;
        private int _elementDrawCardRate = default(int);
        private int _elementDrawBeginDate = default(int);
        private int _elementDrawEndDate = default(int);
        private bool _isElementDrawOpen = (bool)false;
        private int _elementType = default(int);
        private int _elementFreeDraw = default(int);
        private int _elementFreeDrawRemainTime = default(int);
        /// <summary>
        /// Extensible.GetExtensionObject creates this on demand. It keeps fields whose tag numbers
        /// this class does not declare, so they are written out again when the object is
        /// reserialized.
        /// </summary>
        private IExtension extensionObject;

        /// <summary>
        /// The parameterless constructor lets protobuf-net create an instance before it fills the
        /// members while reading.
        /// </summary>
        public data() { }

        /// <summary>
        /// This is an explicit interface implementation, so it is reachable only through an
        /// IExtensible reference. With createIfMissing false it returns the stored extension, which
        /// stays null until unknown data arrives or a caller asks for one to be created.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

        /// <summary>
        /// Tag 1 is this value's identity on the wire, and renumbering or reusing any tag in this
        /// class breaks reading of data written with the old numbers. TwosComplement writes a plain
        /// varint: 0 to 127 take one byte, 300 takes two, and any negative value takes ten.
        /// </summary>
        [DefaultValue(default(int))]
        [ProtoMember(1, IsRequired = false, Name = @"goldFreeDraw", DataFormat = DataFormat.TwosComplement)]
        public int goldFreeDraw
        {
            get => _goldFreeDraw;
            set => _goldFreeDraw = value;
        }
        [DefaultValue(default(int))]
        [ProtoMember(2, IsRequired = false, Name = @"goldFreeDrawRemainTime", DataFormat = DataFormat.TwosComplement)]
        public int goldFreeDrawRemainTime
        {
            get => _goldFreeDrawRemainTime;
            set => _goldFreeDrawRemainTime = value;
        }
        [DefaultValue(default(int))]
        [ProtoMember(3, IsRequired = false, Name = @"crystalFreeDraw", DataFormat = DataFormat.TwosComplement)]
        public int crystalFreeDraw
        {
            get => _crystalFreeDraw;
            set => _crystalFreeDraw = value;
        }
        [DefaultValue(default(int))]
        [ProtoMember(4, IsRequired = false, Name = @"crystalFreeDrawRemainTime", DataFormat = DataFormat.TwosComplement)]
        public int crystalFreeDrawRemainTime
        {
            get => _crystalFreeDrawRemainTime;
            set => _crystalFreeDrawRemainTime = value;
        }
        [DefaultValue(default(int))]
        [ProtoMember(5, IsRequired = false, Name = @"nextDrawRareCardTimes", DataFormat = DataFormat.TwosComplement)]
        public int nextDrawRareCardTimes
        {
            get => _nextDrawRareCardTimes;
            set => _nextDrawRareCardTimes = value;
        }
        [DefaultValue(default(int))]
        [ProtoMember(6, IsRequired = false, Name = @"crystalDrawCardRate", DataFormat = DataFormat.TwosComplement)]
        public int crystalDrawCardRate
        {
            get => _crystalDrawCardRate;
            set => _crystalDrawCardRate = value;
        }
        [DefaultValue(default(int))]
        [ProtoMember(7, IsRequired = false, Name = @"magicDrawCardRate", DataFormat = DataFormat.TwosComplement)]
        public int magicDrawCardRate
        {
            get => _magicDrawCardRate;
            set => _magicDrawCardRate = value;
        }
        [DefaultValue(default(int))]
        [ProtoMember(8, IsRequired = false, Name = @"magicDrawBeginDate", DataFormat = DataFormat.TwosComplement)]
        public int magicDrawBeginDate
        {
            get => _magicDrawBeginDate;
            set => _magicDrawBeginDate = value;
        }
        [DefaultValue(default(int))]
        [ProtoMember(9, IsRequired = false, Name = @"magicDrawEndDate", DataFormat = DataFormat.TwosComplement)]
        public int magicDrawEndDate
        {
            get => _magicDrawEndDate;
            set => _magicDrawEndDate = value;
        }
        [DefaultValue((bool)false)]
        [ProtoMember(10, IsRequired = false, Name = @"isMagicDrawOpen", DataFormat = DataFormat.Default)]
        public bool isMagicDrawOpen
        {
            get => _isMagicDrawOpen;
            set => _isMagicDrawOpen = value;
        }

        /// <summary>
        /// No IsPacked is set, so each element is written under tag 11 with its own key and varint,
        /// and a list of three ids costs three keys. An empty list writes nothing and reads back as
        /// empty.
        /// </summary>
        [ProtoMember(11, Name = @"magicDrawCards", DataFormat = DataFormat.TwosComplement)]
        public List<int> magicDrawCards
        {
            get => _magicDrawCards;
        }

        /// <summary>
        /// As with the other bool members, false is the default, so this value appears on the wire
        /// only when it is true.
        /// </summary>
        [DefaultValue((bool)false)]
        [ProtoMember(12, IsRequired = false, Name = @"hasFirstTenCrystalDraw", DataFormat = DataFormat.Default)]
        public bool hasFirstTenCrystalDraw
        {
            get => _hasFirstTenCrystalDraw;
            set => _hasFirstTenCrystalDraw = value;
        }
        [DefaultValue(default(int))]
        [ProtoMember(13, IsRequired = false, Name = @"elementDrawCardRate", DataFormat = DataFormat.TwosComplement)]
        public int elementDrawCardRate
        {
            get => _elementDrawCardRate;
            set => _elementDrawCardRate = value;
        }
        [DefaultValue(default(int))]
        [ProtoMember(14, IsRequired = false, Name = @"elementDrawBeginDate", DataFormat = DataFormat.TwosComplement)]
        public int elementDrawBeginDate
        {
            get => _elementDrawBeginDate;
            set => _elementDrawBeginDate = value;
        }
        [DefaultValue(default(int))]
        [ProtoMember(15, IsRequired = false, Name = @"elementDrawEndDate", DataFormat = DataFormat.TwosComplement)]
        public int elementDrawEndDate
        {
            get => _elementDrawEndDate;
            set => _elementDrawEndDate = value;
        }
        [DefaultValue((bool)false)]
        [ProtoMember(16, IsRequired = false, Name = @"isElementDrawOpen", DataFormat = DataFormat.Default)]
        public bool isElementDrawOpen
        {
            get => _isElementDrawOpen;
            set => _isElementDrawOpen = value;
        }
        /// <summary>
        /// (int)0 is the same value as default(int) used on the other members, so this field
        /// follows the same rule of being omitted when zero.
        /// </summary>
        [DefaultValue((int)0)]
        [ProtoMember(17, IsRequired = false, Name = @"elementType", DataFormat = DataFormat.TwosComplement)]
        public int elementType
        {
            get => _elementType;
            set => _elementType = value;
        }
        [DefaultValue(default(int))]
        [ProtoMember(18, IsRequired = false, Name = @"elementFreeDraw", DataFormat = DataFormat.TwosComplement)]
        public int elementFreeDraw
        {
            get => _elementFreeDraw;
            set => _elementFreeDraw = value;
        }
        [DefaultValue(default(int))]
        [ProtoMember(19, IsRequired = false, Name = @"elementFreeDrawRemainTime", DataFormat = DataFormat.TwosComplement)]
        public int elementFreeDrawRemainTime
        {
            get => _elementFreeDrawRemainTime;
            set => _elementFreeDrawRemainTime = value;
        }
    }
}
