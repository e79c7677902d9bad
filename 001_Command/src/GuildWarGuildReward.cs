/*
 * Builds a reward-browsing window with three tabbed lists: guild rank rewards, single-player rank
 * rewards and stronghold point rewards. All three lists are filled from reference tables when the
 * window's controls are initialised. Each row is a clone of a hidden template under its own table.
 * The two rank lists share one template and are filled through ActivityRewardGroup with a
 * RankRewardInfo built from the mail's prize ID and the rank bounds. Switching a tab repositions
 * only that tab's table and resets the shared scroll view. SingleRankGroup is a separate row
 * binder that shows one ranking entry and opens a chat info window when its portrait is clicked.
 */
using UnityEngine;
using System.Collections.Generic;

public class SingleRankGroup : UIGroup
{
    public UILabelEx ranking;
    public UISprite sptRanking;
    public UISprite playerIcon;
    public UILabelEx playerName;
    public GameObject singMe;
    public UILabelEx vitality;
    public UILabelEx lblGuildName;

    public UIEventTrigger playerEvent;
    public ArenaOpponentInfo arenaInfo;

    public override void InitGroup(GameObject _parent)
    {
        base.InitGroup(_parent);
        ranking = _parent.GetChildControl<UILabelEx>("Lbl_Ranking");
        sptRanking = _parent.GetChildControl<UISprite>("Lbl_Ranking/Spt_Ranking");
        playerIcon = _parent.GetChildControl<UISprite>("Btn_OppoHeadPicture");
        // AddMissingComponent reuses a trigger already on the portrait, and EventDelegate.Set
        // replaces rather than appends, so initialising the same object again still leaves a
        // single click handler.
        playerEvent = playerIcon.gameObject.AddMissingComponent<UIEventTrigger>();
        EventDelegate.Set(playerEvent.onClick, ViewPlayerDetail);
        playerName = _parent.GetChildControl<UILabelEx>("Lbl_PlayerName");
        singMe = _parent.GetChildControl<Transform>("Spt_SignMe").gameObject;
        vitality = _parent.GetChildControl<UILabelEx>("Lbl_Record/Lbl_Number");
        lblGuildName = _parent.GetChildControl<UILabelEx>("Lbl_GuildName");

    }
    public void SetGroupValue(ArenaOpponentInfo _arenaInfo)
    {
        // A null entry sets sid to 0, hides the row and returns before any label is touched.
        sid = _arenaInfo != null ? _arenaInfo.cid : 0;
        parent.SetActive(_arenaInfo != null);
        if (_arenaInfo == null)
        {
            return;
        }
        arenaInfo = _arenaInfo;
        // Ranks up to 3 show a medal sprite picked from ArenaRankIcon by rank, with empty text;
        // for example, rank 2 uses ArenaRankIcon[2], while rank 7 shows GetRankString(7) over the
        // "ArenaRankBg" sprite.
        ranking.text = (_arenaInfo.ranking <= 3 ? string.Empty : GeneralDefine.GetRankString(_arenaInfo.ranking));
        RefIcon.SetSprite(sptRanking, _arenaInfo.ranking <= 3 ? ArenaMgr.ArenaRankIcon[_arenaInfo.ranking] : "ArenaRankBg");
        RefIcon.SetSprite(playerIcon, _arenaInfo.icon);
        playerName.text = _arenaInfo.name;
        // The sign marker shows only on the row whose cid equals the local player's id.
        singMe.SetActive(_arenaInfo.cid == Singleton<PlayerInforMgr>.Instance.playerInfo.id);
        vitality.text = _arenaInfo.score.ToString();
        // This step is skipped when InitGroup found no guild-name label in this row's prefab.
        if (lblGuildName != null)
        {
            lblGuildName.text = GameMessage.GetLang("$Win_GuildWarRankWindow_GuildName", _arenaInfo.guildName);
        }
    }

    /// <summary>
    /// Opens the chat info window for the last entry bound by SetGroupValue, and does nothing until
    /// one has been stored.
    /// </summary>
    void ViewPlayerDetail()
    {
        if (arenaInfo == null)
        {
            return;
        }
        BaseWindowWrapper<ChatInfoWindow>.instance.Open(new InteractiveObj(arenaInfo));
    }
}
/// <summary>
/// 公会战奖励界面
/// </summary>
public class GuildWarRewardWindow : BaseWindowWrapper<GuildWarRewardWindow>
{
    UIButton btnClose;

    UITable tableGuild;
    UITable tableSingle;
    UITable tablePoint;

    UIPanel panel;
    UIScrollView scroll;
    

    GameObject rewardTemp;
    GameObject rankTemp;

    UIToggle toggleGuild;
    UIToggle togglePoint;
    UIToggle toggleSingle;
    protected override void OnInitUIControlLogic()
    {
        btnClose = uiPrefab.GetChildControl<UIButton>("Btn_Out");
        EventDelegate.Add(btnClose.onClick, OnReturn);

        tableGuild = uiPrefab.GetChildControl<UITable>("UISv_RankList/Panel/UIGuildGrid");
        tableSingle = uiPrefab.GetChildControl<UITable>("UISv_RankList/Panel/UISingleGrid");
        tablePoint = uiPrefab.GetChildControl<UITable>("UISv_RankList/Panel/UIGrid");
        rewardTemp = uiPrefab.GetChildControl<Transform>("UISv_RankList/Container_Point").gameObject;
        rankTemp = uiPrefab.GetChildControl<Transform>("UISv_RankList/Container_Rank").gameObject;
        // Both templates are hidden so they never appear as rows themselves; each clone is
        // switched on explicitly after it is added.
        rewardTemp.SetActive(false);
        rankTemp.SetActive(false);
        panel = uiPrefab.GetChildControl<UIPanel>("UISv_RankList/Panel");
        scroll = uiPrefab.GetChildControl<UIScrollView>("UISv_RankList/Panel");

        toggleGuild = uiPrefab.GetChildControl<UIToggle>("Btn_Rank");
        EventDelegate.Add(toggleGuild.onChange, ChangeToGuild);
        togglePoint = uiPrefab.GetChildControl<UIToggle>("Btn_Point");
        EventDelegate.Add(togglePoint.onChange, ChangeToPoint);
        toggleSingle = uiPrefab.GetChildControl<UIToggle>("Btn_Single");
        EventDelegate.Add(toggleSingle.onChange, ChangeToSingle);


        subUIPanels.Add(panel);
        // All three tables are filled up front, so the tab handlers below only lay out and scroll.
        RefreshGuildRank();
        RefreshSingleRank();
        RefreshPointReward();
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        toggleGuild.value = true;
        // ChangeToGuild is also called directly so the guild table is repositioned on every open,
        // whether or not the toggle raised onChange.
        ChangeToGuild();
    }




    void ChangeToGuild()
    {
        // onChange fires for the toggle being switched off as well, so the value check lets only
        // the newly selected tab do the layout.
        if (!toggleGuild.value)
        {
            return;
        }
        tableGuild.Reposition();
        scroll.ResetPosition();
    }
    void ChangeToPoint()
    {
        if (!togglePoint.value)
        {
            return;
        }
        tablePoint.Reposition();
        scroll.ResetPosition();
    }
    void ChangeToSingle()
    {
        if (!toggleSingle.value)
        {
            return;
        }
        tableSingle.Reposition();
        scroll.ResetPosition();
    }



    void RefreshGuildRank()
    {
        // Rows follow the dictionary's value order with no sorting; each prize's mail ID is
        // resolved to its prize ID through RefMail before the rank bounds are attached.
        List<RefGuildWarRankPrize> guildRankList = new List<RefGuildWarRankPrize>(RefGuildWarRankPrize.guildWarRankPrize.Values);
        for (int i = 0; i < guildRankList.Count; i++)
        {
            RefGuildWarRankPrize warRankPrize = guildRankList[i];
            GameObject rankObj = NGUITools.AddChild(tableGuild.gameObject, rankTemp);
            rankObj.SetActive(true);
            ActivityRewardGroup group = new ActivityRewardGroup();
            group.InitGroup(rankObj);
            RankRewardInfo info = new RankRewardInfo();
            info.SetData(RefMail.GetRef(warRankPrize.MailID).PrizeID, warRankPrize.RankLowerLimit, warRankPrize.RankUpperLimit);
            group.SetGroupValue(info);
        }
    }
    void RefreshPointReward()
    {
        List<RefGuildStrongHoldQuality> warStrongHoldQuality = new List<RefGuildStrongHoldQuality>(RefGuildStrongHoldQuality.strongHoldQuality.Values);
        // Rows are created from the last entry to the first; each row is renamed in
        // UIPointRewardGroup.SetGroupValue, which governs order in a table that sorts by name.
        for (int i = warStrongHoldQuality.Count - 1; i >= 0; i--)
        {
            RefGuildStrongHoldQuality quality = warStrongHoldQuality[i];
            GameObject rewardObj = NGUITools.AddChild(tablePoint.gameObject, rewardTemp);
            rewardObj.SetActive(true);
            UIPointRewardGroup group = new UIPointRewardGroup();
            group.InitGroup(rewardObj);
            group.SetGroupValue(quality);
        }
    }
    void RefreshSingleRank()
    {
        // Built the same way as the guild list, on the same row template but under the
        // single-player table.
        List<RefGuildSingleRankPrize> guildRankList = new List<RefGuildSingleRankPrize>(RefGuildSingleRankPrize.guildSingleRankPrize.Values);
        for (int i = 0; i < guildRankList.Count; i++)
        {
            RefGuildSingleRankPrize rankPrize = guildRankList[i];
            GameObject rankObj = NGUITools.AddChild(tableSingle.gameObject, rankTemp);
            rankObj.SetActive(true);
            ActivityRewardGroup group = new ActivityRewardGroup();
            group.InitGroup(rankObj);
            RankRewardInfo info = new RankRewardInfo();
            info.SetData(RefMail.GetRef(rankPrize.MailID).PrizeID, rankPrize.RankLowerLimit, rankPrize.RankUpperLimit);
            group.SetGroupValue(info);
        }
    }
}
/// <summary>
/// 公会战 据点奖励
/// </summary>
public class UIPointRewardGroup : UIGroup
{
    private UISprite icon;
    private UILabelEx qualityName;
    private UILabelEx pointScore;
    /// <summary>
    /// Four reward slots, bound in InitGroup to children Container_Item0 to Container_Item3.
    /// </summary>
    private ItemGroup[] itemList = new ItemGroup[4];
    public override void InitGroup(GameObject _parent)
    {
        base.InitGroup(_parent);
        icon = _parent.GetChildControl<UISprite>("Spt_Icon");
        qualityName = _parent.GetChildControl<UILabelEx>("Lbl_Name");
        pointScore = _parent.GetChildControl<UILabelEx>("Lbl_Score");
        for (int i = 0; i < itemList.Length; i++)
        {
            itemList[i] = new ItemGroup();
            itemList[i].InitGroup(_parent.GetChildControl<Transform>("UIGrid/Container_Item" + i).gameObject);
        }
    }

    public void SetGroupValue(RefGuildStrongHoldQuality strongHoldQuality)
    {
        RefReward rewardRef = RefReward.GetReward(strongHoldQuality.RewardID);
        if (rewardRef == null)
        {
            // When the reward ID has no reference entry, the row keeps its template content and no
            // label is set.
            return;
        }
        qualityName.text = GameMessage.GetLang("StrongHoldQuality_" + strongHoldQuality.Quality.ToString());
        RefIcon.SetSprite(icon, strongHoldQuality.Icon);
        List<RewardStruct> rewardList = RefReward.GetRewardList(rewardRef);
        // Only as many slots as both sides allow are filled; for example, 6 rewards fill all 4
        // slots, while 2 rewards fill slots 0 and 1 and hide slots 2 and 3.
        int count = Mathf.Min(itemList.Length, rewardList.Count);
        for (int i = 0; i < count; i++)
        {
            itemList[i].Show(true);
            itemList[i].SetGroupValue(rewardList[i], false);
            itemList[i].UseItemTips(UIWidget.Pivot.Right);
        }
        for (int i = count; i < itemList.Length; i++)
        {
            itemList[i].Show(false);
        }
        pointScore.gameObject.SetActive(true);
        pointScore.text = strongHoldQuality.Score + GameMessage.GetLang("$Win_Act_Divination_Score");
        // With enSpace set, a space separates the score from its unit text, so 300 is written as
        // "300 " plus the unit rather than "300" plus the unit.
        if (PluginSingleton<VersionMgr>.Instance.enSpace)
        {
            pointScore.text = strongHoldQuality.Score + " " + GameMessage.GetLang("$Win_Act_Divination_Score");
        }
        // The row name is 10000000 minus the quality; for example, quality 1 gives "9999999" and
        // quality 3 gives "9999997". For small qualities the names have equal length, so a
        // name-sorted table puts higher qualities first.
        parent.name = (10000000 - (int)strongHoldQuality.Quality).ToString();
    }
}
