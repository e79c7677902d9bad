/*
 * Shows a collection activity as one scrolling table with two kinds of rows: collect rows, which
 * show up to three required items and a prize, and achievement rows, which show a task text with a
 * progress count. Each row kind has its own pool of CollectGiftGroup instances, and every row is
 * also indexed by activity id so that a fetch reply can find its items. Opening the window
 * registers two protocol handlers, a per-frame countdown and an item-update message, and closing
 * removes them. Inventory changes, panel updates and fetch replies all call Refresh, which
 * rebuilds every row from ActivityMgr's lists.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ProtoBuf;
using c2g;
using RenreVio;
using core;
using System.Linq;

public class ActivityCollectGift : ActivitySubWindow
{

    /// <summary>
    /// A single row type serves both layouts; the caller switches the collect or achievement
    /// sub-objects on or off, then calls the matching SetGroupValue overload.
    /// </summary>
    public class CollectGiftGroup : UIGroup
    {
        public GameObject rewardList;
        public UIButton receive;
        public GameObject receiveDone;
        public UIEventTrigger[] groupButtons;
        public UILabelEx fetch;
        public UILabelEx going;
        //collect
        public GameObject collect;
        public UIGrid collectGrid;
        public UILabelEx title;
        public UILabelEx progressing;
        //achieve
        public UILabelEx achieve;

        /// <summary>
        /// At most one of these is set for a given group, because each pool only ever calls one
        /// overload; ReceiveCollectReward and the fetch reply use whichever one is set.
        /// </summary>
        public CollectGiftInfo collectInfo;
        public CollectAchieveInfo collectAchieveInfo;

        public BagItemGroup reward = new BagItemGroup();
        /// <summary>
        /// Fixed at three condition slots, matching the prefab children Reward1 to Reward3.
        /// </summary>
        public BagItemGroup[] itemList = new BagItemGroup[3];

        /// <summary>
        /// Per-slot marker shown while the player lacks that condition item.
        /// </summary>
        public GameObject[] getDone = new GameObject[3];

        private List<CardManualData> cardManual = new List<CardManualData>();

        public override void InitGroup(GameObject _parent)
        {
            base.InitGroup(_parent);

            receive = _parent.GetChildControl<UIButton>("Btn_Get");
            fetch = _parent.GetChildControl<UILabelEx>("Btn_Get/Lbl_Content");
            going = _parent.GetChildControl<UILabelEx>("Btn_Get/Lbl_Next");
            EventDelegate.Set(receive.onClick, ReceiveCollectReward);
            receiveDone = _parent.GetChildControl<Transform>("Btn_GetDone").gameObject;
            receiveDone.SetActive(false);

            collect = _parent.GetChildControl<Transform>("Collect").gameObject;
            collectGrid = _parent.GetChildControl<UIGrid>("Collect/RewardList");
            achieve = _parent.GetChildControl<UILabelEx>("Lbl_Task");
            progressing = _parent.GetChildControl<UILabelEx>("Lbl_Progress");

            reward.InitGroup(_parent.GetChildControl<Transform>("Reward").gameObject);
            // groupButton ends up on the last condition slot, because the loop below replaces it
            // each time.
            groupButton = NGUITools.AddMissingComponent<UIEventTrigger>(_parent.GetChildControl<Transform>("Reward").gameObject);
            title = _parent.GetChildControl<UILabelEx>("Collect/Lbl_review");
            for (int i = 0; i < itemList.Length; i++)
            {
                itemList[i] = new BagItemGroup();
                string _path = string.Format("Collect/RewardList/Reward{0}", i + 1);
                itemList[i].InitGroup(_parent.GetChildControl<Transform>(_path).gameObject);

                groupButton = NGUITools.AddMissingComponent<UIEventTrigger>(_parent.GetChildControl<Transform>(_path).gameObject);

                getDone[i] = _parent.GetChildControl<Transform>(_path + "/Spt_GetDone").gameObject;
            }
        }

        /// <summary>
        /// A null argument leaves the row unchanged. The condition slots come first, then the prize
        /// slot, then the claim state and the row name.
        /// </summary>
        public void SetGroupValue(CollectGiftInfo _collectInfo)
        {
            if (_collectInfo == null)
                return;

            collectInfo = _collectInfo;

            List<RewardStruct> _conditon = collectInfo.condition;
            // Caps the conditions shown at three slots; e.g. 5 conditions show the first 3, and 2
            // conditions hide the third slot.
            int index = Mathf.Min(itemList.Length, _conditon.Count);
            cardManual.Clear();
            for (int i = 0; i < index; i++)
            {
                itemList[i].Show(true);
                itemList[i].SetData(_conditon[i]);
                itemList[i].SetCount(_conditon[i].count.ToString());

                // Cards open the card manual detail with ActivityMgr's card manual list, and
                // equipment opens its access window; no click handler is set here for other item
                // types.
                if (itemList[i].itemData.ItemType == PrizeType.Card)
                {
                    CardManualData data = PluginSingleton<CardManualMgr>.Instance.GetCardManualData(itemList[i].itemData.ItemID);
                    itemList[i].SetOnClickCall(
                        delegate()
                        {
                            BaseWindowWrapper<CardManualDetailWindow>.instance.OpenWindow(data, PluginSingleton<ActivityMgr>.Instance.cardManual.ToArray());
                        });
                }
                else if (itemList[i].itemData.ItemType == PrizeType.Equip)
                {
                    RefEquipInfo equip = RefEquipInfo.GetRefEquip(itemList[i].itemData.ItemID);
                    itemList[i].SetOnClickCall(
                        delegate()
                        {
                            BaseWindowWrapper<EquipAccessWindow>.instance.OpenTheWindow(equip);
                        }
                        );
                }

                // The marker is shown when CheckHasItem finds no owned item with the same uniform
                // id.
                getDone[i].SetActive(!CheckHasItem(_conditon[i]));

                // After the reward has been fetched, all markers are hidden whatever the inventory
                // holds.
                if (collectInfo.status == FetchStatus.Fetched)
                {
                    getDone[i].SetActive(false);
                }
                // Copies the slot background's sprite type so the marker is drawn the same way as
                // the slot behind it.
                getDone[i].GetComponent<UISprite>().type = itemList[i].itemBg.type;

                collectGrid.repositionNow = true;
            }
            for (int i = index; i < itemList.Length; i++)
                itemList[i].Show(false);

            title.text = GameMessage.GetLang(collectInfo.describe);

            // Only the first prize item is shown, so itemList must not be empty.
            reward.SetData(collectInfo.itemList[0]);
            reward.SetCount(collectInfo.itemList[0].count.ToString());
            reward.UseItemTips(UIWidget.Pivot.Left);

            FetchStatus status = collectInfo.status;
            if (FetchStatus.Fetched == status)
            {
                receiveDone.SetActive(true);
                receive.gameObject.SetActive(false);
                progressing.gameObject.SetActive(false);
                // The names combine a status letter with the id padded to 10 digits, e.g. id 42
                // gives "c0000000042". Compared as strings, claimable (a) rows come before
                // in-progress (b) rows, which come before fetched (c) rows, with ids in numeric
                // order inside each group.
                parent.name = "c" + collectInfo.aId.ToString("D10");
            }
            else
            {
                // ActivityMgr decides whether the conditions are met; if so, only the claim button
                // shows, and if not, only the progress label shows.
                bool itemCheck = PluginSingleton<ActivityMgr>.Instance.CheckCollectGiftCount(collectInfo);
                receiveDone.SetActive(false);
                progressing.gameObject.SetActive(!itemCheck);
                progressing.text = string.Format("$InProgress");
                receive.gameObject.SetActive(itemCheck);
                parent.name = itemCheck ? "a" + collectInfo.aId.ToString("D10") : "b" + collectInfo.aId.ToString("D10");
            }
        }

        /// <summary>
        /// Achievement layout: for each status, just one of the done mark, the claim button or the
        /// progress text is visible.
        /// </summary>
        public void SetGroupValue(CollectAchieveInfo _collectInfo, int _getTimes)
        {
            if (_collectInfo == null)
                return;
            collectAchieveInfo = _collectInfo;

            achieve.text = GameMessage.GetLang(collectAchieveInfo.describe);

            reward.SetData(collectAchieveInfo.itemList[0]);
            reward.SetCount(collectAchieveInfo.itemList[0].count.ToString());
            reward.UseItemTips(UIWidget.Pivot.Left);

            FetchStatus status = collectAchieveInfo.status;
            receiveDone.SetActive(status == FetchStatus.Fetched ? true : false);
            receive.gameObject.SetActive(status == FetchStatus.Can ? true : false);
            progressing.gameObject.SetActive(status == FetchStatus.Cannot ? true : false);
            // Progress shows the panel-wide count against this row's need, e.g. "3/10".
            progressing.text = string.Format("{0}/{1}", _getTimes, collectAchieveInfo.needTimes);
            // Same naming scheme as the collect rows: "a" for Can, "c" for Fetched and "b" for any
            // other status.
            parent.name = status == FetchStatus.Fetched ? "c" + collectAchieveInfo.aId.ToString("D10") : (status == FetchStatus.Can ? "a" + collectAchieveInfo.aId.ToString("D10") : "b" + collectAchieveInfo.aId.ToString("D10"));
        }

        /// <summary>
        /// Sends the fetch request with the row's activity id; the reply is handled by
        /// OnFetchCollectAward in the outer window.
        /// </summary>
        private void ReceiveCollectReward()
        {
            if (collectInfo != null)
                PluginSingleton<ActivityMgr>.Instance.Send_C0c76_FetchCollectAward(collectInfo.aId);
            if (collectAchieveInfo != null)
                PluginSingleton<ActivityMgr>.Instance.Send_C0c76_FetchCollectAward(collectAchieveInfo.aId);
        }

        /// <summary>
        /// Collects the uniform ids of all items in six ItemMgr lists, plus owned cards when the
        /// reward is a card. Only presence is tested, so the condition's count is not compared
        /// here.
        /// </summary>
        private bool CheckHasItem(RewardStruct _reward)
        {
            List<RewardStruct> _reList = new List<RewardStruct>();
            _reList.AddRange(Singleton<ItemMgr>.Instance.GetItemList());
            _reList.AddRange(Singleton<ItemMgr>.Instance.GetRuneList());
            _reList.AddRange(Singleton<ItemMgr>.Instance.GetEquipList());
            _reList.AddRange(Singleton<ItemMgr>.Instance.GetCardChipList());
            _reList.AddRange(Singleton<ItemMgr>.Instance.GetRuneChipList());
            _reList.AddRange(Singleton<ItemMgr>.Instance.GetEquipChipList());

            List<int> _hasList = new List<int>();
            foreach (var item in _reList)
            {
                _hasList.Add(item.UniformID);
            }
            // Card ids are turned into uniform ids for the card prize type so that they can be
            // compared with the reward's UniformID.
            foreach (var item in Singleton<CardListMgr>.Instance.cardList)
            {
                if (_reward.ItemType == PrizeType.Card)
                    _hasList.Add(RefUniformItem.GetUniformItemId(PrizeType.Card, item.cardData.ID));
            }

            if (_hasList.Contains(_reward.UniformID))
                return true;

            return false;
        }
    }

    private GameObject rewardPrefab;
    private GameObject collectPrefab;
    private GameObject rewardGo;

    private DateTime endTime;
    private UILabelEx time;
    private BagItemGroup reward = new BagItemGroup();
    /// <summary>
    /// Separate pools for collect rows and achievement rows; both clone the same prefab into the
    /// same table.
    /// </summary>
    private List<CollectGiftGroup> crGroupList = new List<CollectGiftGroup>();
    private List<CollectGiftGroup> caGroupList = new List<CollectGiftGroup>();
    /// <summary>
    /// Maps each activity id to the row showing it. It is rebuilt on every refresh and used to look
    /// up the items for a fetch reply.
    /// </summary>
    private Dictionary<int, CollectGiftGroup> collectGiftDic = new Dictionary<int, CollectGiftGroup>();

    protected override void OnInitUIControlLogic()
    {
        base.OnInitUIControlLogic();

        rewardPanel = uiPrefab.GetChildControl<UIPanel>("UISv_Reward/Panel");
        rewardTable = uiPrefab.GetChildControl<UITable>("UISv_Reward/Panel/UIGrid");
        rewardScroll = uiPrefab.GetChildControl<UIScrollView>("UISv_Reward/Panel");

        rewardPrefab = uiPrefab.GetChildControl<Transform>("UISv_Reward/Prefab_Reward").gameObject;

        time = uiPrefab.GetChildControl<UILabelEx>("Lbl_Time");

        // The template stays inactive; clones are made visible by setting their parent active in
        // RefreshRewardView.
        rewardPrefab.SetActive(false);

        subUIPanels.Add(rewardPanel);
    }

    protected override void OnPreOpen()
    {
        base.OnPreOpen();

        // Panel updates and fetch results arrive through these two protocol handlers, which
        // OnPreClose unregisters.
        PluginSingleton<ProtolHandler>.Instance.RegisterHandler(12, 117, OnCollectRewardPanel);
        PluginSingleton<ProtolHandler>.Instance.RegisterHandler(12, 118, OnFetchCollectAward);

        EventDelegate.Add(WindowManager.Instance.onUpdate, RefreshTime);

        // An inventory change triggers a full refresh, so the owned-item markers and claim buttons
        // follow the bag contents.
        WinMsg.RegisterMsg(WinMsgType.UpdateUniformItem, OnUpdateItem);
    }

    protected override void OnPreClose()
    {
        base.OnPreClose();
        PluginSingleton<ProtolHandler>.Instance.UnregisterHandler(12, 117, OnCollectRewardPanel);
        PluginSingleton<ProtolHandler>.Instance.UnregisterHandler(12, 118, OnFetchCollectAward);

        EventDelegate.Remove(WindowManager.Instance.onUpdate, RefreshTime);

        WinMsg.UnregisterMsg(WinMsgType.UpdateUniformItem, OnUpdateItem);
    }

    protected override void Refresh()
    {
        base.Refresh();

        RefreshRewardView();
    }

    private void RefreshTime()
    {
        // The end time is in seconds and is scaled to milliseconds for FromUTC, e.g. 90 becomes
        // 90000.
        endTime = TimeUtil.FromUTC(PluginSingleton<ActivityMgr>.Instance.collectPanelInfo.endTime * 1000L);
        TimeSpan ts = endTime - DateTime.Now;
        // The label is only rewritten while time remains; after the end it keeps its last text.
        if (ts.TotalSeconds > 0d)
        {
            string ft = TimeUtil.SecondsToTime_DayHourMin(ts.TotalSeconds);
            time.text = GameMessage.GetLang("RemainActivityTime", ft);
        }
    }

    private void OnUpdateItem(params object[] _objs)
    {
        Refresh();
    }

    /// <summary>
    /// Rebuilds the whole table: timer text, collect rows, then achievement rows, then a layout
    /// pass.
    /// </summary>
    public void RefreshRewardView()
    {
        // Cleared first so that ids from rows no longer shown cannot be found by a later fetch
        // reply.
        collectGiftDic.Clear();
        rewardScroll.ResetPosition();

        core.CollectPannelInfo.data reward = PluginSingleton<ActivityMgr>.Instance.collectPanelInfo;

        endTime = TimeUtil.FromUTC(reward.endTime * 1000L);
        TimeSpan ts = endTime - DateTime.Now;
        if (ts.TotalSeconds > 0d)
        {
            string ft = TimeUtil.SecondsToTime_DayHourMin(ts.TotalSeconds);
            time.text = GameMessage.GetLang("RemainActivityTime", ft);
        }

        List<CollectGiftInfo> collectList = PluginSingleton<ActivityMgr>.Instance.collectGiftInfo;

        // Same pooling as the achievement loop below: reuse rows by index, clone new ones past the
        // pool size, then hide the extras.
        for (int i = 0; i < collectList.Count; i++)
        {
            if (i >= crGroupList.Count)
            {
                CollectGiftGroup group = new CollectGiftGroup();
                GameObject obj = NGUITools.AddChild(rewardTable.gameObject, rewardPrefab);
                group.InitGroup(obj);
                crGroupList.Add(group);
            }
            crGroupList[i].parent.SetActive(true);
            // Collect rows hide the task label and show the condition block; achievement rows do
            // the reverse.
            crGroupList[i].achieve.gameObject.SetActive(false);
            crGroupList[i].collect.SetActive(true);
            crGroupList[i].SetGroupValue(collectList[i]);
            // Collect and achievement ids share one map, so if an id appears in both lists, the
            // achievement row replaces the collect row.
            collectGiftDic[collectList[i].aId] = crGroupList[i];
        }

        for (int i = collectList.Count; i < crGroupList.Count; i++)
        {
            crGroupList[i].parent.SetActive(false);
        }

        List<CollectAchieveInfo> achieveInfo = PluginSingleton<ActivityMgr>.Instance.collectAchieveInfo;

        for (int i = 0; i < achieveInfo.Count; i++)
        {
            if (i >= caGroupList.Count)
            {
                CollectGiftGroup group = new CollectGiftGroup();
                GameObject obj = NGUITools.AddChild(rewardTable.gameObject, rewardPrefab);
                group.InitGroup(obj);
                caGroupList.Add(group);
            }
            caGroupList[i].parent.SetActive(true);
            caGroupList[i].collect.SetActive(false);
            caGroupList[i].achieve.gameObject.SetActive(true);
            // Each achievement row gets the same getTimes value from the panel info.
            caGroupList[i].SetGroupValue(achieveInfo[i], reward.getTimes);
            collectGiftDic[achieveInfo[i].aId] = caGroupList[i];
        }

        for (int i = achieveInfo.Count; i < caGroupList.Count; i++)
        {
            caGroupList[i].parent.SetActive(false);
        }

        // Asks the table to lay itself out again, since rows and names may have changed.
        rewardTable.repositionNow = true;
    }

    private void OnCollectRewardPanel(NetworkPacket _msg)
    {
        Refresh();
    }

    private void OnFetchCollectAward(NetworkPacket _msg)
    {
        // On success, the reward window opens and gets the items of the row that matches the
        // returned id.
        c2g.S_FetchCollectAward.data data = _msg.GetPacketData<c2g.S_FetchCollectAward.data>();
        switch (data.ret)
        {
            case core.ProtoEnum.GeneralErrorResult.GeneralErrorResult_Successed:
                {
                    BaseWindowWrapper<GetRewardWindow>.Open();
                    // Only one of the two infos is set for any row, so only one SetData call runs.
                    if (collectGiftDic[data.aid].collectInfo != null)
                        BaseWindowWrapper<GetRewardWindow>.instance.SetData(collectGiftDic[data.aid].collectInfo.itemList);
                    if (collectGiftDic[data.aid].collectAchieveInfo != null)
                        BaseWindowWrapper<GetRewardWindow>.instance.SetData(collectGiftDic[data.aid].collectAchieveInfo.itemList);
                    break;
                }
            default:
                // Any other result shows the result enum's name as a message.
                GameMessage.ShowMessage(data.ret.ToString());
                break;
        }
        // Refreshes on success and failure alike, so claim states match the new server state.
        Refresh();
    }

}
