/*
 * Turns reward table rows, and lists of prize or item data, into RewardStruct lists. Each row
 * pairs ItemList[i] with ItemCountList[i]. The overloads that take an int look the row up in the
 * static reward dictionary, log a miss and pass null on to the RefReward overloads, which return
 * an empty list or 0 for null. Some overloads merge entries by UniformID and sum their counts,
 * while others keep one entry per input. The currency and item variants split results with
 * GeneralDefine.IsCurrency.
 */
using System.Collections.Generic;

    public class RefReward : RefBase
    {
        public int ID;
        /// <summary>
        /// ItemList and ItemCountList are read from separate columns but indexed together. Every
        /// loop here takes its count from ItemList, so ItemCountList needs at least as many
        /// entries, and any extra entries are ignored.
        /// </summary>
        public List<int> ItemList;
        public List<int> ItemCountList;

        /// <summary>
        /// Every lookup in this class reads this dictionary with TryGetValue.
        /// </summary>
        public static Dictionary<int, RefReward> reward = new Dictionary<int, RefReward>();
        public override string GetFirstKeyName()
        {
            return "ID";
        }

        public override void LoadByLine(Dictionary<string, string> _value, int _line)
        {
            base.LoadByLine(_value, _line);
            ID = GetInt("ID");
            ItemList = GetList<int>("ItemList", typeof (int));
            ItemCountList = GetList<int>("ItemCountList", typeof (int));
        }

        public static RefReward GetReward(int _rewardID)
        {
            // Id 0 returns null without logging; an unknown id is logged and then returns null.
            if (_rewardID == 0)
            {
                return null;
            }
            RefReward refReward = null;
            if (!reward.TryGetValue(_rewardID, out refReward))
            {
                UnityEngine.Debug.LogError("奖励表不存在这个奖励ID ： " + _rewardID);
            }

            return refReward;
        }

        public static int GetValue(int _rewardID, PrizeType _type)
        {
            RefReward refReward = null;
            // A miss is logged but still passed on as null, which makes the overload below return
            // 0.
            if (!reward.TryGetValue(_rewardID, out refReward))
            {
                UnityEngine.Debug.LogError("奖励表不存在这个奖励ID ： " + _rewardID);
            }

            return GetValue(refReward, _type);
        }

        /// <summary>
        /// Returns the count of the first entry whose item type matches and ignores later matches.
        /// For items 101 and 102 with counts 5 and 7, both of the requested type, this gives 5,
        /// while GetTotalItemNum gives 12. Entries whose item lookup returns null are skipped.
        /// </summary>
        public static int GetValue(RefReward _reward, PrizeType _type)
        {
            if (_reward == null)
            {
                return 0;
            }
            int count = _reward.ItemList.Count;
            for (int i = 0; i < count; i++)
            {
                int id = _reward.ItemList[i];
                int itemCount = _reward.ItemCountList[i];
                RefUniformItem itemRef = RefUniformItem.GetRef(id);
                if (itemRef == null)
                {
                    continue;
                }
                if (itemRef.ItemType == _type)
                {
                    return itemCount;
                }
            }
            return 0;
        }

        public static bool HasChip(int _itemId)
        {
            // An unknown item gives false without logging; an item with an empty RewardList logs
            // and gives false.
            var refItem = RefItem.GetRefItem(_itemId);
            if (refItem == null)
                return false;
            if (refItem.RewardList.Count == 0)
            {
                UnityEngine.Debug.LogError("无可选物品");
                return false;
            }
            // Only the first reward id in the item's RewardList is checked, and the result is true
            // as soon as any of its entries reports IsChip.
            var tempReward = GetRewardList(refItem.RewardList[0]);
            for (int i = 0; i < tempReward.Count; i++)
            {
                var rewardStruct = tempReward[i];
                if (rewardStruct.IsChip())
                    return true;
            }
            return false;
        }


        public static List<RewardStruct> GetRewardList(int _rewardID)
        {
            RefReward refReward = null;
            // A miss is logged and null is passed on, so the caller gets an empty list rather than
            // null.
            if (!reward.TryGetValue(_rewardID, out refReward))
            {
                UnityEngine.Debug.LogError("奖励表不存在这个奖励ID ： " + _rewardID);
            }

            return GetRewardList(refReward);
        }

        /// <summary>
        /// 掉落
        /// </summary>
        /// <param name="_reward"></param>
        /// <returns></returns>
        public static List<RewardStruct> GetRewardList(RefReward _reward)
        {
            // Keeps table order, with one RewardStruct per entry and no merging. Zero ids are
            // skipped, so a row with ids 0 and 101 yields one entry.
            List<RewardStruct> list = new List<RewardStruct>();
            if (_reward == null)
            {
                return list;
            }
            int count = _reward.ItemList.Count;
            for (int i = 0; i < count; i++)
            {
                int id = _reward.ItemList[i];
                int itemCount = _reward.ItemCountList[i];
                if (id == 0)
                {
                    continue;
                }
                RefUniformItem itemRef = RefUniformItem.GetRef(id);
                var reward = new RewardStruct(itemRef, itemCount);
                list.Add(reward);
            }

            return list;
        }

        /// <summary>
        /// 多个奖励合并 
        /// </summary>
        /// <param name="_rewardIdList"></param>
        /// <returns></returns>
        public static List<RewardStruct> GetRewardList(List<int> _rewardIdList)
        {
            // Keyed by UniformID so the same item from several rewards collapses into one entry.
            // For example, reward A giving item 101 x2 and reward B giving 101 x3 yield one entry
            // with count 5.
            Dictionary<int, RewardStruct> rewardDic = new Dictionary<int, RewardStruct>();
            for (int i = 0, len = _rewardIdList.Count; i < len; i++)
            {
                List<RewardStruct> _rewardlist = GetRewardList(_rewardIdList[i]);
                for (int j = 0; j < _rewardlist.Count; j++)
                {
                    RewardStruct jtemReward = _rewardlist[j];
                    if (!rewardDic.ContainsKey(jtemReward.UniformID))
                    {
                        rewardDic.Add(jtemReward.UniformID, jtemReward);
                    }
                    else
                    {
                        // The increment goes through the dictionary indexer, which compiles only
                        // for a reference type, so the first RewardStruct stored for that id is
                        // updated in place.
                        rewardDic[jtemReward.UniformID].count += jtemReward.count;
                    }
                }
            }
            return new List<RewardStruct>(rewardDic.Values);
        }

        /// <summary>
        /// 合并掉落
        /// </summary>
        /// <param name="_prizeList"></param>
        public static List<RewardStruct> GetCombineRewardList(List<core.FightPrize.data> _prizeList)
        {
            Dictionary<int, RewardStruct> TempIDList = new Dictionary<int, RewardStruct>();
            for (int i = 0, len = _prizeList.Count; i < len; i++)
            {
                RefUniformItem _refUniform = RefUniformItem.GetRef((PrizeType)_prizeList[i].prizeType, _prizeList[i].prizeID);
                if (_refUniform == null || _prizeList[i].amount <= 0)
                    continue;
                if (!TempIDList.ContainsKey(_refUniform.UniformID))
                {
                    TempIDList[_refUniform.UniformID] = new RewardStruct(_refUniform, _prizeList[i].amount);
                }
                else
                {
                    TempIDList[_refUniform.UniformID].count += _prizeList[i].amount;
                }
            }

            return new List<RewardStruct>(TempIDList.Values);
        }
        /// <summary>
        /// 掉落 不合并
        /// </summary>
        /// <param name="_prizeList"></param>
        /// <returns></returns>
        public static List<RewardStruct> GetRewardList(List<core.FightPrize.data> _prizeList)
        {
            List<RewardStruct> TempIDList = new List<RewardStruct>();
            for (int i = 0, len = _prizeList.Count; i < len; i++)
            {
                RefUniformItem _refUniform = RefUniformItem.GetRef((PrizeType)_prizeList[i].prizeType, _prizeList[i].prizeID);
                if (_refUniform != null && _prizeList[i].amount > 0)
                {
                    TempIDList.Add(new RewardStruct(_refUniform, _prizeList[i].amount));
                }
            }
            return TempIDList;
        }

        /// <summary>
        /// 物品UID 合并
        /// </summary>
        /// <param name="_itemList"></param>
        /// <returns></returns>
        public static List<RewardStruct> GetRewardList(List<core.UniformItem.data> _itemList)
        {
            Dictionary<int, RewardStruct> TempIDList = new Dictionary<int, RewardStruct>();
            for (int i = 0; i < _itemList.Count; i++)
            {
                RefUniformItem _refUniform = RefUniformItem.GetRef(_itemList[i].itemID);
                // An unknown id and a count of zero or less are both logged with the same message
                // naming the item id, then skipped.
                if (_refUniform == null || _itemList[i].count <= 0)
                {
                    UnityEngine.Debug.LogError("uniformitem表不存在这个id:" + _itemList[i].itemID);
                    continue;
                }
                if (!TempIDList.ContainsKey(_refUniform.UniformID))
                {
                    TempIDList[_refUniform.UniformID] = new RewardStruct(_refUniform, _itemList[i].count);
                }
                else
                {
                    TempIDList[_refUniform.UniformID].count += _itemList[i].count;
                }
            }
            return new List<RewardStruct>(TempIDList.Values);
        }

        /// <summary>
        /// 物品UID 不合并
        /// </summary>
        /// <param name="_itemList"></param>
        /// <returns></returns>
        public static List<RewardStruct> GetNoStackRewardList(List<core.UniformItem.data> _itemList)
        {
            List<RewardStruct> TempIDList = new List<RewardStruct>();
            for (int i = 0, len = _itemList.Count; i < len; i++)
            {
                RefUniformItem _refUniform = RefUniformItem.GetRef(_itemList[i].itemID);
                if (_refUniform != null && _itemList[i].count > 0)
                {
                    TempIDList.Add(new RewardStruct(_refUniform, _itemList[i].count));
                }
            }
            return TempIDList;
        }

        /// <summary>
        /// Copies each prize's uniformId and number into item data and hands the list to the
        /// merging overload, so duplicates are summed and bad entries are logged there.
        /// </summary>
        public static List<RewardStruct> GetRewardList(List<core.PrizeItem.data> _prizeList)
        {
            List<core.UniformItem.data> _uniformDataList = new List<core.UniformItem.data>();
            foreach (var v in _prizeList)
            {
                var uniformData = new core.UniformItem.data();
                uniformData.itemID = v.uniformId;
                uniformData.count = v.number;
                _uniformDataList.Add(uniformData);
            }
            return GetRewardList(_uniformDataList);
        }
        /// <summary>
        /// uniformitemUID 不合并
        /// </summary>
        /// <param name="_itemList"></param>
        /// <returns></returns>
        public static List<RewardStruct> GetRewardList_Unstacked(List<core.UniformItem.data> _itemList)
        {
            List<RewardStruct> TempIDList = new List<RewardStruct>();
            for (int i = 0; i < _itemList.Count; i++)
            {
                RefUniformItem _refUniform = RefUniformItem.GetRef(_itemList[i].itemID);
                if (_refUniform != null && _itemList[i].count > 0)
                {
                    TempIDList.Add(new RewardStruct(_refUniform, _itemList[i].count));
                }
            }
            return TempIDList;
        }

        /// <summary>
        /// 获取货币奖励列表
        /// </summary>
        /// <param name="_rewardID"></param>
        /// <returns></returns>
        public static List<RewardStruct> GetCurrencyRewardList(int _rewardID)
        {
            RefReward refReward = null;
            // A miss is logged and null is passed on, giving an empty list.
            if (!reward.TryGetValue(_rewardID, out refReward))
            {
                UnityEngine.Debug.LogError("奖励表不存在这个奖励ID ： " + _rewardID);
            }

            return GetCurrencyRewardList(refReward);
        }

        /// <summary>
        /// 获取商品类物品个数
        /// </summary>
        /// <param name="rewardIdList"></param>
        /// <param name="_type"></param>
        /// <returns></returns>
        public static int GetTotalItemNum(List<int> rewardIdList, PrizeType _type)
        {
            int _Num = 0;
            for (int i = 0, len = rewardIdList.Count; i < len; i++)
            {
                _Num += GetTotalItemNum(rewardIdList[i], _type);
            }
            return _Num;
        }

        /// <summary>
        /// 获取商品类物品个数
        /// </summary>
        /// <param name="_rewardID"></param>
        /// <param name="_type"></param>
        /// <returns></returns>
        public static int GetTotalItemNum(int _rewardID, PrizeType _type)
        {
            int _per = 0;
            RefReward refReward = null;
            if (!reward.TryGetValue(_rewardID, out refReward))
            {
                UnityEngine.Debug.LogError("奖励表不存在这个奖励ID ： " + _rewardID);
                // Returns 0 right away for an unknown id, without passing null on.
                return _per;
            }

            // Unlike GetValue, every matching entry is added; zero ids and items whose lookup
            // returns null are skipped.
            int count = refReward.ItemList.Count;
            for (int i = 0; i < count; i++)
            {
                int id = refReward.ItemList[i];
                int itemCount = refReward.ItemCountList[i];
                if (id == 0)
                {
                    continue;
                }
                RefUniformItem itemRef = RefUniformItem.GetRef(id);
                if (itemRef == null)
                {
                    continue;
                }
                if (itemRef.ItemType == _type)
                {

                    _per += itemCount;
                }
            }

            return _per;

        }

        /// <summary>
        /// 获取货币
        /// </summary>
        /// <param name="_reward"></param>
        /// <returns></returns>
        public static List<RewardStruct> GetCurrencyRewardList(RefReward _reward)
        {
            List<RewardStruct> list = new List<RewardStruct>();
            if (_reward == null)
            {
                return list;
            }

            int count = _reward.ItemList.Count;
            for (int i = 0; i < count; i++)
            {
                int id = _reward.ItemList[i];
                int itemCount = _reward.ItemCountList[i];
                if (id == 0)
                {
                    continue;
                }
                RefUniformItem itemRef = RefUniformItem.GetRef(id);
                if (itemRef == null)
                {
                    continue;
                }
                // The split follows the resolved uniform item's ItemType for each entry.
                if (PluginSingleton<GeneralDefine>.Instance.IsCurrency(itemRef.ItemType))
                {
                    list.Add(new RewardStruct(itemRef, itemCount));
                }
            }

            return list;
        }

        /// <summary>
        /// 获取货币
        /// </summary>
        /// <param name="totalRewardList"></param>
        /// <returns></returns>
        public static List<RewardStruct> GetCurrencyRewardList(List<RewardStruct> totalRewardList)
        {
            List<RewardStruct> list = new List<RewardStruct>();
            foreach (var v in totalRewardList)
            {
                if (PluginSingleton<GeneralDefine>.Instance.IsCurrency(v.ItemType))
                {
                    list.Add(v);
                }
            }
            return list;
        }

        public static List<RewardStruct> GetItemRewardList(int _rewardID)
        {
            RefReward refReward = null;
            // A miss is logged and null is passed on, giving an empty list.
            if (!reward.TryGetValue(_rewardID, out refReward))
            {
                UnityEngine.Debug.LogError("奖励表不存在这个奖励ID ： " + _rewardID);
            }

            return GetItemRewardList(refReward);
        }
        /// <summary>
        /// 获取物品
        /// </summary>
        /// <param name="_reward"></param>
        /// <returns></returns>
        public static List<RewardStruct> GetItemRewardList(RefReward _reward)
        {
            List<RewardStruct> list = new List<RewardStruct>();
            if (_reward == null)
            {
                return list;
            }

            int count = _reward.ItemList.Count;
            for (int i = 0; i < count; i++)
            {
                int id = _reward.ItemList[i];
                int itemCount = _reward.ItemCountList[i];
                if (id == 0)
                {
                    continue;
                }
                RefUniformItem itemRef = RefUniformItem.GetRef(id);
                if (itemRef == null)
                {
                    continue;
                }
                if (!PluginSingleton<GeneralDefine>.Instance.IsCurrency(itemRef.ItemType))
                {
                    list.Add(new RewardStruct(itemRef, itemCount));
                }
            }

            return list;
        }

        /// <summary>
        /// 获取物品
        /// </summary>
        /// <param name="totalRewardList"></param>
        /// <returns></returns>
        public static List<RewardStruct> GetItemRewardList(List<RewardStruct> totalRewardList)
        {
            List<RewardStruct> list = new List<RewardStruct>();
            foreach (var v in totalRewardList)
            {
                if (!PluginSingleton<GeneralDefine>.Instance.IsCurrency(v.ItemType))
                {
                    list.Add(v);
                }
            }
            return list;
        }
    }
