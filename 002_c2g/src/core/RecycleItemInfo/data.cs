/*
 * Protobuf-net message for a recycle entry keyed by refId. It carries single amounts such as gold
 * and expDust, an equipRefId, and four pairs of int lists holding ids and counts for runes, items,
 * cards and equipment. The scalars are optional and are left off the wire when zero. The lists are
 * get-only, and protobuf-net fills them by adding to the instances each object already owns.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace core.RecycleItemInfo
{

    [Serializable, ProtoContract(Name = @"data")]
    public class data : IExtensible
    {
        private int _refId = default(int);
        private int _gold = default(int);
        private int _soulCrystalCount = default(int);
        private int _evolveStoneCount = default(int);
        private int _refCount = default(int);
        private int _expDust = default(int);
        /// <summary>
        /// Each id list and its count list are separate repeated fields, serialized independently.
        /// Nothing in this class keeps a pair the same length, so pairing by index, such as
        /// runeIdList[0] with runeCountList[0], depends on the code that fills and reads them.
        /// </summary>
        private readonly List<int> _runeIdList = new List<int>();
        private readonly List<int> _runeCountList = new List<int>();
        private int _equipRefId = default(int);
        private readonly List<int> _itemIdList = new List<int>();
        private readonly List<int> _itemCountList = new List<int>();
        private readonly List<int> _refCardId = new List<int>();
        private readonly List<int> _refCardCount = new List<int>();
        private readonly List<int> _refEquipId = new List<int>();
        private readonly List<int> _refEquipCount = new List<int>();
        /// <summary>
        /// Unknown tags, for example a tag 16 that this class does not declare, are stored here and
        /// written back when the object is serialized again.
        /// </summary>
        private IExtension extensionObject;

        public data() { }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

        [DefaultValue(default(int))]
        [ProtoMember(1, IsRequired = false, Name = @"refId", DataFormat = DataFormat.TwosComplement)]
        public int refId
        {
            get => _refId;
            set => _refId = value;
        }
        [DefaultValue(default(int))]
        [ProtoMember(2, IsRequired = false, Name = @"gold", DataFormat = DataFormat.TwosComplement)]
        public int gold
        {
            get => _gold;
            set => _gold = value;
        }
        [DefaultValue(default(int))]
        [ProtoMember(3, IsRequired = false, Name = @"soulCrystalCount", DataFormat = DataFormat.TwosComplement)]
        public int soulCrystalCount
        {
            get => _soulCrystalCount;
            set => _soulCrystalCount = value;
        }
        [DefaultValue(default(int))]
        [ProtoMember(4, IsRequired = false, Name = @"evolveStoneCount", DataFormat = DataFormat.TwosComplement)]
        public int evolveStoneCount
        {
            get => _evolveStoneCount;
            set => _evolveStoneCount = value;
        }
        [DefaultValue(default(int))]
        [ProtoMember(5, IsRequired = false, Name = @"refCount", DataFormat = DataFormat.TwosComplement)]
        public int refCount
        {
            get => _refCount;
            set => _refCount = value;
        }
        [DefaultValue(default(int))]
        [ProtoMember(6, IsRequired = false, Name = @"expDust", DataFormat = DataFormat.TwosComplement)]
        public int expDust
        {
            get => _expDust;
            set => _expDust = value;
        }

        /// <summary>
        /// This list is written unpacked, so ids 5 and 9 become two separate tag-7 entries. Because
        /// the getter returns the same list, reading [5, 9] twice into a reused object leaves four
        /// entries.
        /// </summary>
        [ProtoMember(7, Name = @"runeIdList", DataFormat = DataFormat.TwosComplement)]
        public List<int> runeIdList
        {
            get => _runeIdList;
        }

        [ProtoMember(8, Name = @"runeCountList", DataFormat = DataFormat.TwosComplement)]
        public List<int> runeCountList
        {
            get => _runeCountList;
        }
        /// <summary>
        /// Tag 9 sits between the list tags. Order in the class does not matter, because
        /// protobuf-net matches fields by number, not by position.
        /// </summary>
        [DefaultValue(default(int))]
        [ProtoMember(9, IsRequired = false, Name = @"equipRefId", DataFormat = DataFormat.TwosComplement)]
        public int equipRefId
        {
            get => _equipRefId;
            set => _equipRefId = value;
        }

        [ProtoMember(10, Name = @"itemIdList", DataFormat = DataFormat.TwosComplement)]
        public List<int> itemIdList
        {
            get => _itemIdList;
        }

        [ProtoMember(11, Name = @"itemCountList", DataFormat = DataFormat.TwosComplement)]
        public List<int> itemCountList
        {
            get => _itemCountList;
        }

        /// <summary>
        /// refCardId and refCardCount are List&lt;int&gt; despite their singular names, and each
        /// can hold any number of entries.
        /// </summary>
        [ProtoMember(12, Name = @"refCardId", DataFormat = DataFormat.TwosComplement)]
        public List<int> refCardId
        {
            get => _refCardId;
        }

        [ProtoMember(13, Name = @"refCardCount", DataFormat = DataFormat.TwosComplement)]
        public List<int> refCardCount
        {
            get => _refCardCount;
        }

        /// <summary>
        /// The equipment pair follows the same unpacked, append-on-read rule as the rune and item
        /// lists.
        /// </summary>
        [ProtoMember(14, Name = @"refEquipId", DataFormat = DataFormat.TwosComplement)]
        public List<int> refEquipId
        {
            get => _refEquipId;
        }

        [ProtoMember(15, Name = @"refEquipCount", DataFormat = DataFormat.TwosComplement)]
        public List<int> refEquipCount
        {
            get => _refEquipCount;
        }
    }
}
