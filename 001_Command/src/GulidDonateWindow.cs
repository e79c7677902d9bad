/*
 * Runs a guild-building donation window that shows a building's level progress and its buff or
 * reward preview, and takes donations in three forms: a fixed gold amount, a fixed crystal amount,
 * or runes and equipment picked from a list. OpenGuildDonateWindow must run first, because it
 * stores the building info and the donate-count record that OnOpen's refresh methods then read.
 * While open, the window takes three server responses (group 18, ids 0 to 2) and redraws from
 * those stored objects, and a per-frame update eases the shown donate total toward its target.
 * DonateItemGroup keeps the picked count for one item, and WrapDonateItemListViewer binds a
 * recycling grid's cells to those groups and passes clicks back to the window.
 */
using core;
using System;
using System.Collections.Generic;
using UnityEngine;

public class GuildDonateWindow : BaseWindowWrapper<GuildDonateWindow>
{
    /// <summary>
    /// Pool of reward cells for the welfare-house preview; RefreshBuildinfInfo adds cells when more
    /// are needed and hides the surplus instead of removing it.
    /// </summary>
    List<ItemGroup> rewardList = new List<ItemGroup>();
    WrapDonateItemListViewer listView = new WrapDonateItemListViewer();

    UILabelEx schoolName;
    UILabelEx buffLevel;
    UILabelEx buffDesc;

    UIPanel rewardPanel;
    UIScrollView rewardScorll;
    UITable rewardTable;

    UIProgressBar levelProgress;
    UILabelEx donateValue;

    UILabelEx goldValue;
    UILabelEx rewardByGold;
    UILabelEx goldTimes;
    UIButton donateByGold;

    UILabelEx crystalValue;
    UILabelEx rewardByCrystal;
    UILabelEx crystalTimes;
    UIButton donateByCrystal;

    UIButton openItemDonate;
    UIButton closeItemDonate;

    GameObject containerDonate;
    GameObject containerItem;
    GameObject noneTips;
    UILabelEx itemNumber;
    UIButton confirmDonate;

    GuildBuildingInfo buildingInfo;
    BuildingDonateTimes donateTimes;

    /// <summary>
    /// targetDonate is the server's donate total; currentDonate is the value on screen, which
    /// UpdateDonateGrowth eases toward targetDonate + addDonate.
    /// </summary>
    float targetDonate;
    float currentDonate;
    /// <summary>
    /// Donate value of the items currently picked in the list, recomputed by CheckCanSelect and
    /// zeroed by RefreshBuildinfInfo.
    /// </summary>
    int addDonate;

    GameObject buffContainer;
    GameObject rewardContainer;

    /// <summary>
    /// Widgets are found by path under the prefab and handlers are attached once; the open and
    /// close item buttons both call RefreshItemListView, which rebuilds the list and so clears any
    /// picks.
    /// </summary>
    protected override void OnInitUIControlLogic()
    {
        base.OnInitUIControlLogic();
        schoolName = uiPrefab.GetChildControl<UILabelEx>("Container_Donate/Lbl_Title");
        buffLevel = uiPrefab.GetChildControl<UILabelEx>("Container_Donate/Lbl_BufLevel");
        buffDesc = uiPrefab.GetChildControl<UILabelEx>("Container_Donate/Container_Buff/Lbl_Buf");

        rewardList.Clear();
        rewardPanel = uiPrefab.GetChildControl<UIPanel>("Container_Donate/Container_Reward/Panel");
        rewardScorll = uiPrefab.GetChildControl<UIScrollView>("Container_Donate/Container_Reward/Panel");
        rewardTable = uiPrefab.GetChildControl<UITable>("Container_Donate/Container_Reward/Panel/UIGrid");

        levelProgress = uiPrefab.GetChildControl<UIProgressBar>("Container_Donate/UIPrg_Level");
        donateValue = uiPrefab.GetChildControl<UILabelEx>("Container_Donate/UIPrg_Level/Lbl_Content");

        goldValue = uiPrefab.GetChildControl<UILabelEx>("Container_Donate/Container_Gold/Lbl_Give");
        rewardByGold = uiPrefab.GetChildControl<UILabelEx>("Container_Donate/Container_Gold/Lbl_Get");
        goldTimes = uiPrefab.GetChildControl<UILabelEx>("Container_Donate/Container_Gold/Btn_Donate/Lbl_T");
        donateByGold = uiPrefab.GetChildControl<UIButtonEx>("Container_Donate/Container_Gold/Btn_Donate");
        EventDelegate.Add(donateByGold.onClick, DonateByGold);

        crystalValue = uiPrefab.GetChildControl<UILabelEx>("Container_Donate/Container_Crystal/Lbl_Give");
        rewardByCrystal = uiPrefab.GetChildControl<UILabelEx>("Container_Donate/Container_Crystal/Lbl_Get");
        crystalTimes = uiPrefab.GetChildControl<UILabelEx>("Container_Donate/Container_Crystal/Btn_Donate/Lbl_T");
        donateByCrystal = uiPrefab.GetChildControl<UIButtonEx>("Container_Donate/Container_Crystal/Btn_Donate");
        EventDelegate.Add(donateByCrystal.onClick, DonateByCryStal);

        openItemDonate = uiPrefab.GetChildControl<UIButton>("Container_Donate/Container_Item/Btn_Donate");
        closeItemDonate = uiPrefab.GetChildControl<UIButton>("Container_Item/Btn_Close");
        EventDelegate.Add(openItemDonate.onClick, RefreshItemListView);
        EventDelegate.Add(closeItemDonate.onClick, RefreshItemListView);

        containerDonate = uiPrefab.GetChildControl<Transform>("Container_Donate").gameObject;
        containerItem = uiPrefab.GetChildControl<Transform>("Container_Item").gameObject;

        noneTips = uiPrefab.GetChildControl<Transform>("Container_Item/UISv_ItemList/Spt_IfNoEquip").gameObject;
        listView.Init(uiPrefab.GetChildControl<UIPanel>("Container_Item/UISv_ItemList/Panel"));
        listView.Sort = SortItemList;
        listView.ItemClickEvent = ItemClick;
        listView.ItemDeductEvent = ItemDeduct;

        itemNumber = uiPrefab.GetChildControl<UILabelEx>("Container_Item/Lbl_DonateNum");
        confirmDonate = uiPrefab.GetChildControl<UIButton>("Container_Item/Btn_Donate");
        EventDelegate.Add(confirmDonate.onClick, DonateItems);

        buffContainer = uiPrefab.GetChildControl<Transform>("Container_Donate/Container_Buff").gameObject;
        rewardContainer = uiPrefab.GetChildControl<Transform>("Container_Donate/Container_Reward").gameObject;

        subUIPanels.Add(rewardPanel);
        subUIPanels.Add(listView.itemPanel);
    }

    protected override void OnPreOpen()
    {
        base.OnPreOpen();
        // Handlers are added here and removed in OnPreClose with the same delegates, so these
        // packets reach the window only while it is open.
        Singleton<ProtolHandler>.Instance.RegisterHandler(18, 0, S1200_GuildBuildingInfo, false);
        Singleton<ProtolHandler>.Instance.RegisterHandler(18, 1, S1201_GuildBuildingDonate, false);
        Singleton<ProtolHandler>.Instance.RegisterHandler(18, 2, S1202_GuildBuildingDonateTimes, false);

        // UpdateDonateGrowth then runs on each WindowManager update until OnPreClose removes it.
        EventDelegate.Add(WindowManager.Instance.onUpdate, UpdateDonateGrowth);
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        // The order matters: RefreshBuildinfInfo(false) sets the shown total before the first
        // per-frame update, and RefreshItemListView ends in CheckCanSelect, which sets addDonate
        // after RefreshBuildinfInfo has zeroed it.
        RefreshInitView();
        RefreshBuildinfInfo(false);
        RefreshDonateTimes();
        RefreshItemListView();
    }

    protected override void OnPreClose()
    {
        base.OnPreClose();
        Singleton<ProtolHandler>.Instance.UnregisterHandler(18, 0, S1200_GuildBuildingInfo);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(18, 1, S1201_GuildBuildingDonate);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(18, 2, S1202_GuildBuildingDonateTimes);

        EventDelegate.Remove(WindowManager.Instance.onUpdate, UpdateDonateGrowth);
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    public override void OnReturn()
    {
        base.OnReturn();
        GuildStage.guildControl.CameraTween(false);

        containerDonate.BeginTween(true, true);
        containerDonate.ResetTween(true);

        containerItem.BeginTween(true, true);
        containerItem.ResetTween(true);
    }

    #region method

    void RefreshInitView()
    {
        // The two sections exclude each other: only the welfare house shows the reward list, and
        // every other type shows the buff text.
        buffContainer.SetActive(buildingInfo.buildingLevel.Type != GuildBuildingType.GBType_WelfareHouse);
        rewardContainer.SetActive(buildingInfo.buildingLevel.Type == GuildBuildingType.GBType_WelfareHouse);

        //捐献
        goldValue.text = Singleton<GeneralDefine>.Instance.DonateGoldNum.ToString();
        // Shows the donate points a fixed donation earns, the amount divided by its rate with no
        // decimals; for example 10000 gold at rate 100 shows 100.
        rewardByGold.text = (Singleton<GeneralDefine>.Instance.DonateGoldNum / Singleton<GeneralDefine>.Instance.Gold2DonateRate).ToString("F0");
        crystalValue.text = Singleton<GeneralDefine>.Instance.DonateCrystalNum.ToString();
        rewardByCrystal.text = (Singleton<GeneralDefine>.Instance.DonateCrystalNum / Singleton<GeneralDefine>.Instance.Crystal2DonateRate).ToString("F0");

        // The enum name of the building type is used as the language key for the title.
        schoolName.text = GameMessage.GetLang(buildingInfo.buildingLevel.Type.ToString());
    }

    /// <summary>
    /// With _lerpProgress false the shown total jumps to the server value; with true only the
    /// target moves, so the bar animates from its old value. It always clears addDonate, so a
    /// caller that keeps picks must call CheckCanSelect afterwards.
    /// </summary>
    void RefreshBuildinfInfo(bool _lerpProgress)
    {
        if (buildingInfo == null) return;
        addDonate = 0;
        if (!_lerpProgress)
        {
            // Setting both values before the update leaves the spring at rest, so the first frame
            // shows the exact total.
            currentDonate = targetDonate = buildingInfo.donate;
            UpdateDonateGrowth();
        }
        targetDonate = buildingInfo.donate;
        buffLevel.text = "Lv " + buildingInfo.buildingLevel.Level;
        RefGuildBuildingLevel refBuildingLevel = buildingInfo.buildingLevel;
        switch (buildingInfo.buildingLevel.Type)
        {
            case GuildBuildingType.GBType_None:
                break;
            case GuildBuildingType.GBType_CopySchool:
            case GuildBuildingType.GBType_ArenaSchool:
                // A SkillID of zero means no buff and blanks the text; otherwise the skill's
                // description is rendered at the building's BuffLevel.
                if (refBuildingLevel.SkillID == 0)
                {
                    buffDesc.text = string.Empty;
                }
                else
                {
                    RefSkillInfo refSkill = RefSkillInfo.GetRefSkillInfo(refBuildingLevel.SkillID);
                    buffDesc.text = refSkill.GetSkillDesc(refBuildingLevel.BuffLevel);
                }
                break;
            case GuildBuildingType.GBType_WelfareHouse:
                List<RewardStruct> structs = new List<RewardStruct>();
                // A RewardID of zero leaves structs empty, so the second loop hides every pooled
                // cell.
                if (refBuildingLevel.RewardID == 0)
                {
                    
                }
                else
                {
                    structs = RefReward.GetRewardList(refBuildingLevel.RewardID);
                }
                for (int i = 0; i < structs.Count; i++)
                {
                    ItemGroup group = null;
                    // Cells are made only past the pool's size; with 3 pooled cells and 5 rewards,
                    // indexes 3 and 4 get new cells, while with 2 rewards cell 2 is hidden below.
                    if (i >= rewardList.Count)
                    {
                        group = new ItemGroup();
                        group.InitGroup(NGUITools.AddChild(rewardTable.gameObject, Singleton<CommonControlMgr>.Instance.PrefabItem));
                        rewardList.Add(group);
                    }
                    group = rewardList[i];
                    group.parent.SetActive(true);
                    group.SetGroupValue(structs[i], false);
                    group.UseItemTips(UIWidget.Pivot.Top);
                    group.SetRareEffect(instance);
                }
                for (int j = structs.Count; j < rewardList.Count; j++)
                {
                    rewardList[j].parent.SetActive(false);
                }
                rewardTable.Reposition();
                // The scroll is reset only on a full refresh, so server-driven updates keep the
                // player's scroll position.
                if (!_lerpProgress)
                {
                    rewardScorll.ResetPosition();
                }
                break;
            case GuildBuildingType.GBType_Shop:
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// SpringLerp with strength 5 closes part of the remaining gap each frame, so the shown value
    /// converges on the server total plus the picked items. Progress is the shown value over the
    /// level's UpgradeDonate; 450 of 1000 gives 0.45.
    /// </summary>
    void UpdateDonateGrowth()
    {
        currentDonate = NGUIMath.SpringLerp(currentDonate, targetDonate + addDonate, 5f, Time.deltaTime);
        var level = buildingInfo.buildingLevel;
        float progress = currentDonate / level.UpgradeDonate;
        levelProgress.value = progress;
        string color = addDonate > 0 ? "[00FF00]" : "[FFFFFF]";
        // The bracketed hex codes are NGUI color markup, and [-] ends the color; green means the
        // number includes the picked items, for example "[00FF00]450[-]/1000".
        donateValue.text = string.Format("{0}{1}[-]/{2}", color, currentDonate.ToString("F0"), level.UpgradeDonate);
    }

    /// <summary>
    /// Remaining donations are the daily limit minus the count used. At zero or below, the text
    /// turns red and the button is disabled; a limit of 5 with 5 used shows a red "0/5".
    /// </summary>
    void RefreshDonateTimes()
    {
        //捐献
        int restTimes = Singleton<GeneralDefine>.Instance.DailyGoldDonateTimes - donateTimes.donateGoldCount;
        string color = restTimes <= 0 ? "[FF0000]" : "[FFFFFF]";
        goldTimes.text = string.Format("{0}{1}[-]/{2}", color, restTimes, Singleton<GeneralDefine>.Instance.DailyGoldDonateTimes);
        donateByGold.isEnabled = restTimes > 0;

        restTimes = Singleton<GeneralDefine>.Instance.DailyCrystalDonateTimes - donateTimes.donateCrystalCount;
        color = restTimes <= 0 ? "[FF0000]" : "[FFFFFF]";
        crystalTimes.text = string.Format("{0}{1}[-]/{2}", color, restTimes, Singleton<GeneralDefine>.Instance.DailyCrystalDonateTimes);
        donateByCrystal.isEnabled = restTimes > 0;
    }

    void RefreshItemListView()
    {
        //符文+装备
        List<RewardStruct> itemList = new List<RewardStruct>();
        // Runes come before equipment here, but SortItemList reorders the list inside
        // RefreshListView.
        itemList.AddRange(Singleton<ItemMgr>.Instance.GetRuneList());
        itemList.AddRange(Singleton<ItemMgr>.Instance.GetDonateEquipList());
        // RefreshListView makes new groups whose selectCount is zero, so the CheckCanSelect call
        // below brings addDonate back to zero.
        listView.RefreshListView(itemList);

        noneTips.SetActive(itemList.Count <= 0);
        CheckCanSelect();
    }

    /// <summary>
    /// addDonate is the sum over every group of its item's ConvertGuildDonate times selectCount.
    /// restGain is the item-donate value already gained today. The label caps the sum at
    /// LimitGainDonate and turns red once it reaches the limit: with a limit of 500, 300 gained and
    /// two picks worth 80 each, it shows 460 in white; a third pick gives 540, shown as 500 in red.
    /// </summary>
    void CheckCanSelect()
    {
        addDonate = 0;
        for (int i = 0; i < listView.wrapItemList.Count; i++)
        {
            DonateItemGroup group = listView.wrapItemList[i];
            addDonate += group.itemData.uniformData.ConvertGuildDonate * group.selectCount;
        }
        int restGain = Singleton<DailyRefreshValueMgr>.Instance.GetDailyRefreshValue(DailyRefresh_ValueType.GuildBuildingItemDonate);
        string color = Singleton<GeneralDefine>.Instance.LimitGainDonate <= (restGain + addDonate) ? "[FF0000]" : "[FFFFFF]";
        itemNumber.text = string.Format("{0}{1}[-]/{2}", color, Mathf.Min(restGain + addDonate, Singleton<GeneralDefine>.Instance.LimitGainDonate), Singleton<GeneralDefine>.Instance.LimitGainDonate);
        // Confirm is enabled only while something is picked.
        confirmDonate.isEnabled = addDonate > 0;
    }

    /// <summary>
    /// Sorts by ItemType in descending order, then by quality and then ItemID in ascending order.
    /// </summary>
    int SortItemList(RewardStruct c1, RewardStruct c2)
    {
        int result = c2.ItemType.CompareTo(c1.ItemType);
        if (result == 0)
        {
            result = c1.quality.CompareTo(c2.quality);
            if (result == 0)
            {
                result = c1.ItemID.CompareTo(c2.ItemID);
            }
        }
        return result;
    }

    /// <summary>
    /// Does nothing once every owned copy is picked. For a stack, it opens the quantity dialog with
    /// the remaining allowance (limit minus gained minus picked) when more than one copy is already
    /// picked or the limit is not yet reached. Otherwise it adds one copy only while under the
    /// limit, and shows a limit message if not.
    /// </summary>
    void ItemClick(DonateItemGroup _group, RewardStruct _item, int _index)
    {
        if (_group.selectCount >= _item.count) return;

        int restGain = Singleton<DailyRefreshValueMgr>.Instance.GetDailyRefreshValue(DailyRefresh_ValueType.GuildBuildingItemDonate);
        int tempDonate = restGain + addDonate;

        if (_item.count > 1)
        {
            if (_group.selectCount > 1 || tempDonate < Singleton<GeneralDefine>.Instance.LimitGainDonate)
            {
                BaseWindowWrapper<DonateWindow>.instance.OpenDonate(_group, Singleton<GeneralDefine>.Instance.LimitGainDonate - tempDonate);
                // The true argument makes NGUI fire CheckCanSelect once and then drop it, so the
                // callback doesn't build up over repeated dialogs and the totals update when the
                // dialog closes.
                EventDelegate.Add(BaseWindowWrapper<DonateWindow>.instance.OnPreCloseCallBack, CheckCanSelect, true);
                return;
            }
        }

        if (tempDonate >= Singleton<GeneralDefine>.Instance.LimitGainDonate)
        {
            GameMessage.ShowMessage("SelectItemLimit");
            return;
        }
        _group.RefreshDeductView(_group.selectCount + 1);
        CheckCanSelect();
    }

    /// <summary>
    /// Stacks go to the same quantity dialog as clicks do; single items lose one pick. The minus
    /// button is shown only while selectCount is above zero.
    /// </summary>
    void ItemDeduct(DonateItemGroup _group, RewardStruct _item, int _index)
    {
        int restGain = Singleton<DailyRefreshValueMgr>.Instance.GetDailyRefreshValue(DailyRefresh_ValueType.GuildBuildingItemDonate);
        int tempDonate = restGain + addDonate;

        if (_item.count > 1)
        {
            BaseWindowWrapper<DonateWindow>.instance.OpenDonate(_group, Singleton<GeneralDefine>.Instance.LimitGainDonate - tempDonate);
            EventDelegate.Add(BaseWindowWrapper<DonateWindow>.instance.OnPreCloseCallBack, CheckCanSelect, true);
            return;
        }

        _group.RefreshDeductView(_group.selectCount - 1);
        CheckCanSelect();
    }

    /// <summary>
    /// Checks the daily count locally, then the currency, then sends a gold donation with an empty
    /// item list; the result comes back through S1201_GuildBuildingDonate.
    /// </summary>
    void DonateByGold()
    {
        if (donateTimes.donateGoldCount >= Singleton<GeneralDefine>.Instance.DailyGoldDonateTimes)
        {
            GameMessage.ShowMessage("DonateLimit");
            return;
        }
        if (!Singleton<PlayerInforMgr>.Instance.CheckCurrency(PrizeType.Gold, Singleton<GeneralDefine>.Instance.DonateGoldNum, true)) return;
        Singleton<GuildDonateMgr>.Instance.Send_BuildingDonate(buildingInfo.buildingLevel.Type, PrizeType.Gold, new List<core.UniformItem.data>());
    }

    /// <summary>
    /// Follows the same steps as DonateByGold, using the crystal count, amount and currency.
    /// </summary>
    void DonateByCryStal()
    {
        if (donateTimes.donateCrystalCount >= Singleton<GeneralDefine>.Instance.DailyCrystalDonateTimes)
        {
            GameMessage.ShowMessage("DonateLimit");
            return;
        }
        if (!Singleton<PlayerInforMgr>.Instance.CheckCurrency(PrizeType.Crystal, Singleton<GeneralDefine>.Instance.DonateCrystalNum, true)) return;
        Singleton<GuildDonateMgr>.Instance.Send_BuildingDonate(buildingInfo.buildingLevel.Type, PrizeType.Crystal, new List<core.UniformItem.data>());
    }

    /// <summary>
    /// Builds one entry for each group with a nonzero pick, pairing its UniformID with the picked
    /// count; the reply comes through S1201_GuildBuildingDonate.
    /// </summary>
    void DonateItems()
    {
        List<core.UniformItem.data> structs = new List<core.UniformItem.data>();
        for (int i = 0; i < listView.wrapItemList.Count; i++)
        {
            if (listView.wrapItemList[i].selectCount > 0)
            {
                core.UniformItem.data itemData = new core.UniformItem.data();
                itemData.itemID = listView.wrapItemList[i].itemData.UniformID;
                itemData.count = listView.wrapItemList[i].selectCount;
                structs.Add(itemData);
            }
        }
        Singleton<GuildDonateMgr>.Instance.Send_BuildingDonate(buildingInfo.buildingLevel.Type, PrizeType.Item, structs);
    }
    #endregion

    #region CallBack

    /// <summary>
    /// The packet is read only for its result code; on success the bar animates using the stored
    /// buildingInfo, and CheckCanSelect restores the addDonate that RefreshBuildinfInfo cleared.
    /// Other results are ignored.
    /// </summary>
    void S1200_GuildBuildingInfo(RenreVio.NetworkPacket _msg)
    {
        c2g.S_GuildBuildingInfo.data info = _msg.GetPacketData<c2g.S_GuildBuildingInfo.data>();
        switch (info.result)
        {
            case core.ProtoEnum.GeneralErrorResult.GENERAL_SUCCESS:
                {
                    RefreshBuildinfInfo(true);
                    CheckCanSelect();
                }
                break;
            default:
                break;
        }
    }

    void S1201_GuildBuildingDonate(RenreVio.NetworkPacket _msg)
    {
        c2g.S_GuildBuilding_Donate.data info = _msg.GetPacketData<c2g.S_GuildBuilding_Donate.data>();
        switch (info.result)
        {
            case core.ProtoEnum.GeneralErrorResult.GENERAL_SUCCESS:
                {
                    RefreshBuildinfInfo(true);
                    // Rebuilding the list clears the picks that were just donated.
                    RefreshItemListView();
                    // The popup shows one GuildDonate reward whose amount is the donate value the
                    // server sent.
                    RewardStruct struc = new RewardStruct(PrizeType.GuildDonate, 0, info.donate);
                    BaseWindowWrapper<GetRewardWindow>.Open();
                    BaseWindowWrapper<GetRewardWindow>.instance.SetData(new RewardStruct[] { struc });
                }
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Redraws the counters from the stored donateTimes without reading the packet.
    /// </summary>
    void S1202_GuildBuildingDonateTimes(RenreVio.NetworkPacket _msg)
    {
        RefreshDonateTimes();
    }

    #endregion

    #region PublicMethod

    /// <summary>
    /// Entry point for opening the window: it fetches the building's info and donate counts for the
    /// type before Open, because OnOpen reads both.
    /// </summary>
    public void OpenGuildDonateWindow(GuildBuildingType _type)
    {
        buildingInfo = Singleton<GuildDonateMgr>.Instance.GetBuildingInfo(_type);
        donateTimes = Singleton<GuildDonateMgr>.Instance.GetDonateTimes(_type);
        BaseWindowWrapper<GuildDonateWindow>.Open();
    }

    #endregion
}

/// <summary>
/// Item cell with a picked count and a minus button.
/// </summary>
public class DonateItemGroup : ItemGroup
{
    public UIButton deduct;

    public int selectCount;
    public float pressDelay;

    public override void InitGroup(GameObject _parent)
    {
        base.InitGroup(_parent);
        deduct = parent.GetChildControl<UIButton>("Btn_Less");
    }

    public void SetGroupValue(RewardStruct _struct)
    {
        base.SetGroupValue(_struct, false);
        // When the struct is null or its UniformID is zero, the minus button's state is left as it
        // was after the base setup.
        if (_struct == null || _struct.UniformID == 0) return;

        deduct.gameObject.SetActive(selectCount > 0);
    }

    /// <summary>
    /// Stores the count, shows the minus button only above zero and redraws the count text; the
    /// override of SetCount ignores its string argument.
    /// </summary>
    public void RefreshDeductView(int _selectCount)
    {
        selectCount = _selectCount;
        deduct.gameObject.SetActive(selectCount > 0);
        SetCount(string.Empty);
    }

    /// <summary>
    /// With a pick, the label reads picked/owned and turns red once all owned copies are picked,
    /// for example "[FF0000]3[-]/3"; otherwise it shows only the owned count.
    /// </summary>
    public override void SetCount(string _count, bool _isShowX = false)
    {
        if (selectCount > 0)
        {
            string color = itemData.count <= selectCount ? "[FF0000]" : "[FFFFFF]";
            itemNumber.text = string.Format("{0}{1}[-]/{2}", color, selectCount, itemData.count);
        }
        else
        {
            itemNumber.text = itemData.count.ToString();
        }
    }
}

/// <summary>
/// Drives a recycling UIWrapItem grid in which wrapData and wrapItemList line up by index, while
/// the grid reuses a few GameObjects and calls UpdateScrollView to bind a cell to an index.
/// </summary>
public class WrapDonateItemListViewer
{
    public UIPanel itemPanel;
    public UIScrollView scrollView;
    public UIWrapItem wrapGrid;

    public List<RewardStruct> wrapData = new List<RewardStruct>();
    public List<DonateItemGroup> wrapItemList = new List<DonateItemGroup>();

    public delegate void ItemGroupNotify(DonateItemGroup _group, RewardStruct _item, int _index);
    public ItemGroupNotify ItemWrapOutEvent, ItemWrapEnterEvent, ItemClickEvent, ItemDeductEvent;
    public Predicate<RewardStruct> Predicate;
    public Comparison<RewardStruct> Sort;

    /// <summary>
    /// A null panel logs an error and leaves every field unset; otherwise the grid and scroll view
    /// are the ones found beneath the panel.
    /// </summary>
    public void Init(UIPanel _panel)
    {
        if (_panel == null)
        {
            Debug.LogError("卡牌列表panel不存在或查找层级错误");
            return;
        }
        itemPanel = _panel;
        wrapGrid = _panel.gameObject.GetComponentInChildrenFast<UIWrapItem>();
        scrollView = _panel.gameObject.GetComponentInChildrenFast<UIScrollView>();
        wrapGrid.updateItem = UpdateScrollView;
    }

    /// <summary>
    /// The caller's list is kept and sorted in place, with sorting before filtering and groups made
    /// after both, so group i always matches wrapData[i].
    /// </summary>
    public void RefreshListView(List<RewardStruct> _itemData)
    {
        wrapData = _itemData;
        if (Sort != null) wrapData.Sort(Sort);
        if (Predicate != null) wrapData.RemoveAll(Predicate);

        // Groups are rebuilt on each refresh, so every selectCount starts at zero.
        wrapItemList = new List<DonateItemGroup>();
        for (int i = 0; i < wrapData.Count; i++)
        {
            DonateItemGroup itemGroup = new DonateItemGroup();
            itemGroup.itemData = wrapData[i];
            wrapItemList.Add(itemGroup);
        }
        // allItemCount tells the grid how many indexes exist to scroll through.
        wrapGrid.allItemCount = wrapData.Count;
        wrapGrid.ResetPosition();
    }

    /// <summary>
    /// Indexes past the data are ignored. The group is initialized again on the reused GameObject,
    /// so its widgets belong to the cell now showing it, while selectCount lives on the group and
    /// survives scrolling.
    /// </summary>
    void UpdateScrollView(GameObject _item, int _oldIndex, int _curIndex)
    {
        if (_curIndex >= wrapData.Count) return;

        DonateItemGroup go = wrapItemList[_curIndex];
        RewardStruct enterCard = wrapData[_curIndex];
        go.InitGroup(_item);
        go.SetGroupValue(enterCard);

        // EventDelegate.Set replaces earlier handlers, so a reused cell no longer fires for the
        // item it showed before.
        EventDelegate.Set(go.groupButton.onClick, () => { ClickItem(enterCard); });
        EventDelegate.Set(go.deduct.onClick, () => { DeductItem(enterCard); });

        if (ItemWrapOutEvent != null)
        {
            DonateItemGroup beforGroup = wrapItemList[_oldIndex];
            RewardStruct beforCard = wrapData[_oldIndex];
            ItemWrapOutEvent(beforGroup, beforCard, _oldIndex);
        }
        if (ItemWrapEnterEvent != null)
        {
            ItemWrapEnterEvent(go, enterCard, _curIndex);
        }
    }

    /// <summary>
    /// Finds the item's index in wrapData with IndexOf, which returns the first match, and passes
    /// the group at that same index to the window's handler.
    /// </summary>
    public void ClickItem(RewardStruct _item)
    {
        if (ItemClickEvent != null)
        {
            int index = wrapData.IndexOf(_item);
            DonateItemGroup _group = null;
            _group = wrapItemList[index];
            ItemClickEvent(_group, _item, index);
        }
    }

    /// <summary>
    /// Works like ClickItem but raises ItemDeductEvent for the minus button.
    /// </summary>
    public void DeductItem(RewardStruct _item)
    {
        if (ItemDeductEvent != null)
        {
            int index = wrapData.IndexOf(_item);
            DonateItemGroup _group = null;
            _group = wrapItemList[index];
            ItemDeductEvent(_group, _item, index);
        }
    }
}
