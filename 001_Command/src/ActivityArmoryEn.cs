/*
 * Shows an activity list of armory offers, each a row with a purchase button, two prices and
 * either a single reward item or a box that opens the full reward list. Opening the window
 * subscribes a per-frame countdown and a refresh message, and closing removes both. Refresh reads
 * the offer list from ActivityMgr, reuses or creates ArmoryGroup rows for it and hides the rows
 * left over. Buying checks the crystal balance first, then sends a purchase request with the row's
 * award id; the list is rebuilt when the refresh message arrives.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ProtoBuf;
using RenreVio;
using core;

public class ActivityArmoryEn : ActivitySubWindow
{

    /// <summary>
    /// One row of the offer list, bound to one award record; it is created once by InitGroup and
    /// reused across refreshes through SetGroupValue or SetGroupValueByOne.
    /// </summary>
    public class ArmoryGroup : UIGroup
    {
        public BagItemGroup itemGroup;
        public UIButton btnBuy;
        public UILabelEx lblBtnDis;
        public UILabelEx lblPrice;
        public UILabelEx lblDisProce;
        public UILabelEx lblName;

        /// <summary>
        /// Copied from the record in SetRewaedInfo and sent with the purchase request in OnBuy.
        /// </summary>
        public int awardID;

        private core.SEActivityAward.data data;
        /// <summary>
        /// Rebuilt on every SetGroupValue call and shown in full by OpenDis, so it always matches
        /// the current record rather than growing across refreshes.
        /// </summary>
        public List<RewardStruct> rewardlist = new List<RewardStruct>();

        /// <summary>
        /// Must run before either SetGroupValue overload, because those write to the labels, button
        /// and item slot looked up here.
        /// </summary>
        public override void InitGroup(GameObject _parent)
        {
            parent = _parent;

            groupButton = NGUITools.AddMissingComponent<UIEventTrigger>(_parent);

            btnBuy = _parent.GetChildControl<UIButton>("Btn_Buy");
            lblBtnDis = _parent.GetChildControl<UILabelEx>("Btn_Buy/Lbl_Content");
            lblPrice = _parent.GetChildControl<UILabelEx>("Lbl_Cost");
            lblDisProce = _parent.GetChildControl<UILabelEx>("Lbl_DisCost");
            lblName = _parent.GetChildControl<UILabelEx>("Lbl_Name");

            itemGroup = new BagItemGroup();
            itemGroup.InitGroup(_parent.GetChildControl<Transform>("Prefab_Item").gameObject);

            EventDelegate.Set(btnBuy.onClick, OnBuy);
        }

        /// <summary>
        /// Used for awards with several items: the slot shows one box icon instead of the items,
        /// and clicking it lists every item from rewardlist.
        /// </summary>
        public void SetGroupValue(core.SEActivityAward.data _data)
        {
            data = _data;
            rewardlist.Clear();
            for (int i = 0; i < _data.itemList.Count; i++)
            {
                RewardStruct reward = new RewardStruct(RefUniformItem.GetRef(_data.itemList[i].itemID), _data.itemList[i].count);
                rewardlist.Add(reward);
            }

            // A fixed item reference id with count 1, used only as the box icon in the slot.
            RewardStruct box = new RewardStruct(RefUniformItem.GetRef(60110), 1);
            itemGroup.SetGroupValue(box);
            itemGroup.SetOnClickCall(OpenDis);
            SetRewaedInfo(_data);
            // Naming the row after its award id lets the alphabetically sorted table order rows by
            // the id's text, so "10" sorts before "9".
            parent.name = _data.awardID.ToString();
        }

        /// <summary>
        /// Used for awards with one item; it reads itemList[0], so the record must hold at least
        /// one entry, and the slot shows that item's own tooltip on top.
        /// </summary>
        public void SetGroupValueByOne(core.SEActivityAward.data _awardData)
        {
            data = _awardData;
            rewardlist.Clear();
            RewardStruct reward = new RewardStruct(RefUniformItem.GetRef(_awardData.itemList[0].itemID), _awardData.itemList[0].count);
            itemGroup.SetGroupValue(reward);
            itemGroup.UseItemTips(UIWidget.Pivot.Top);
            rewardlist.Add(reward);
            SetRewaedInfo(_awardData);
            parent.name = _awardData.awardID.ToString();
        }

        private void SetRewaedInfo(core.SEActivityAward.data _data)
        {
            data = _data;
            // Only status 2 enables the button and shows the buy text; any other status disables
            // it and shows the already-bought text.
            btnBuy.isEnabled = _data.status == 2 ? true : false;
            lblBtnDis.text = _data.status == 2 ? GameMessage.GetLang("$ActivityArmoryEn_Buy") : GameMessage.GetLang("enArmoryHadBuy");
            lblPrice.text = _data.price.ToString();
            lblDisProce.text = _data.rebatePrice.ToString();
            // Turns the discounted price red when the player's crystal is below it, e.g. 80
            // crystal against a price of 100.
            lblDisProce.color = Singleton<PlayerInforMgr>.Instance.playerInfo.crystal >= _data.rebatePrice ? Color.white : Color.red;
            lblName.text = _data.describe.ToString();

            awardID = _data.awardID;
        }

        private void OnBuy()
        {
            // The purchase request goes out only if ItemMgr's check passes for the discounted
            // price in crystal; the original price is used only for display.
            if (ItemMgr.CheckItemCount(PrizeType.Crystal, data.rebatePrice, 0))
                PluginSingleton<ActivityMgr>.Instance.Send_EN_SaltEquipBuy(awardID);
        }

        /// <summary>
        /// Opens the item viewer first so that its instance exists when the reward list is passed
        /// to it.
        /// </summary>
        private void OpenDis()
        {
            BaseWindowWrapper<ViewItemWindow>.Open();
            BaseWindowWrapper<ViewItemWindow>.instance.SetData(rewardlist);
        }
    }

    private UILabelEx lblTime;
    private UILabelEx lblDis;

    private GameObject listPrefab;
    private UIPanel listPanel;
    private UITable listTable;

    /// <summary>
    /// Row pool: entries are created on demand and then only shown or hidden, never destroyed.
    /// </summary>
    private List<ArmoryGroup> rewardList = new List<ArmoryGroup>();

    private core.SEActivityInfo.data saltEquipInfo;
    private List<core.SEActivityAward.data> saltEquipReward;

    protected override void OnInitUIControlLogic()
    {
        base.OnInitUIControlLogic();

        lblTime = uiPrefab.GetChildControl<UILabelEx>("Lbl_Time");
        lblDis = uiPrefab.GetChildControl<UILabelEx>("Texture_Bg/Lbl_Content");
        listPrefab = uiPrefab.GetChildControl<Transform>("UISv_List/Prefab_ShopItem").gameObject;

        listPanel = uiPrefab.GetChildControl<UIPanel>("UISv_List/Panel");
        listTable = uiPrefab.GetChildControl<UITable>("UISv_List/Panel/UIGrid");
        // Alphabetic sorting uses the names that rows get from their award ids.
        listTable.sorting = UITable.Sorting.Alphabetic;

        // Registers the scroll panel with the sub-window's panel list.
        subUIPanels.Add(listPanel);
    }

    protected override void OnPreOpen()
    {
        base.OnPreOpen();

        // RefreshTime runs every frame while the window is open; OnPreClose removes it again,
        // together with the message handler.
        EventDelegate.Add(WindowManager.Instance.onUpdate, RefreshTime);

        WinMsg.RegisterMsg(WinMsgType.SALT_EQUIPMENT, AwardRefresh);
    }

    protected override void OnPreClose()
    {
        base.OnPreClose();

        EventDelegate.Remove(WindowManager.Instance.onUpdate, RefreshTime);
        WinMsg.UnregisterMsg(WinMsgType.SALT_EQUIPMENT, AwardRefresh);
    }

    protected override void OnOpen()
    {
        base.OnOpen();

        Refresh();
    }

    private void RefreshTime()
    {
        // Reads the end time straight from ActivityMgr each frame instead of the cached
        // saltEquipInfo, so updated server data shows right away.
        lblTime.text = TimeUtil.GetActivityTime(PluginSingleton<ActivityMgr>.Instance.saltEquipInfo.endTime);
    }

    protected override void Refresh()
    {
        base.Refresh();

        saltEquipInfo = PluginSingleton<ActivityMgr>.Instance.saltEquipInfo;
        saltEquipReward = PluginSingleton<ActivityMgr>.Instance.saltEquipReward;

        // Example: with 5 offers and 3 pooled rows, rows 0–2 are reused and two new rows are
        // cloned from listPrefab under the table.
        for (int i = 0; i < saltEquipReward.Count; i++)
        {
            if (i >= rewardList.Count)
            {
                ArmoryGroup group = new ArmoryGroup();
                GameObject obj = NGUITools.AddChild(listTable.gameObject, listPrefab);
                group.InitGroup(obj);
                rewardList.Add(group);
            }
            rewardList[i].parent.SetActive(true);
            // More than one item gets the box layout; one item gets the direct layout.
            if (saltEquipReward[i].itemList.Count > 1)
            {
                rewardList[i].SetGroupValue(saltEquipReward[i]);
            }
            else
            {
                rewardList[i].SetGroupValueByOne(saltEquipReward[i]);
            }
        }

        // Rows past the current offer count stay in the pool but are hidden, e.g. rows 3–4 when
        // the list shrinks from 5 to 3.
        for (int i = saltEquipReward.Count; i < rewardList.Count; i++)
        {
            rewardList[i].parent.SetActive(false);
        }

        // Re-sorts and lays out the table after row names and visibility have changed.
        listTable.Reposition();
    }

    private void AwardRefresh(params object[] _objs)
    {
        Refresh();
    }

}
