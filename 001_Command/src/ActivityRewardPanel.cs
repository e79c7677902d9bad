using System;
using System.Collections.Generic;
using UnityEngine;
using RenreVio;

/// <summary>
/// A panel of the activity window that shows its activity's title, time and description and,
/// where the activity has them, its reward rows: each row a condition text, up to four rewards
/// and a claim button where the code has a claim request. The rule button opens the rule of the
/// RuleType that bears the panel's name, where there is one. The panel redraws on open and on
/// each reply that Replies names, after the manager's own handler has stored it.
/// </summary>
public class ActivityRewardPanel : ActivitySubWindow
{
    /// <summary>
    /// One reward row; claim stays null where the activity has no claim request.
    /// </summary>
    protected class Row
    {
        public string text;
        public List<RewardStruct> rewards = new List<RewardStruct>();
        public FetchStatus status;
        public EventDelegate.Callback claim;
    }

    private UILabelEx lblTitle;
    private UILabelEx lblTime;
    private UILabelEx lblDesc;
    private GameObject rowTemplate;
    private List<RowGroup> rowGroups = new List<RowGroup>();

    /// <summary>
    /// The replies that redraw the panel, as (opcode, subcode) pairs.
    /// </summary>
    protected virtual int[] Replies
    {
        get { return new int[0]; }
    }

    protected override void OnInitUIControlLogic()
    {
        base.OnInitUIControlLogic();
        lblTitle = uiPrefab.GetChildControl<UILabelEx>("Lbl_Title");
        lblTime = uiPrefab.GetChildControl<UILabelEx>("Lbl_Time");
        lblDesc = uiPrefab.GetChildControl<UILabelEx>("Lbl_Desc");

        RuleType rule;
        if (Enum.TryParse(windowName, out rule))
        {
            EventDelegate.Set(uiPrefab.GetChildControl<UIButton>("Btn_Rule").onClick,
                delegate() { BaseWindowWrapper<RuleWindow>.instance.OpenWindow(rule); });
        }
        rewardTable = null;
        rowGroups.Clear();
    }

    protected override void OnPreOpen()
    {
        base.OnPreOpen();
        int[] replies = Replies;
        for (int i = 0; i + 1 < replies.Length; i += 2)
            Singleton<ProtolHandler>.Instance.RegisterHandler(replies[i], replies[i + 1], OnReply, false);
    }

    protected override void OnPreClose()
    {
        base.OnPreClose();
        int[] replies = Replies;
        for (int i = 0; i + 1 < replies.Length; i += 2)
            Singleton<ProtolHandler>.Instance.UnregisterHandler(replies[i], replies[i + 1], OnReply);
    }

    private void OnReply(NetworkPacket _msg)
    {
        Refresh();
    }

    /// <summary>
    /// Draws the panel; a title is a language key, rows null for a panel without a reward list.
    /// </summary>
    protected void Show(string _title, string _time, string _desc, List<Row> _rows)
    {
        lblTitle.text = Lang(_title);
        lblTime.text = _time;
        lblDesc.text = _desc;
        if (_rows == null)
            return;

        // The list is looked up on the first rows, so a panel without rows lists no list nodes.
        if (rewardTable == null)
        {
            rewardPanel = uiPrefab.GetChildControl<UIPanel>("UISv_Reward/Panel");
            rewardTable = uiPrefab.GetChildControl<UITable>("UISv_Reward/Panel/UIGrid");
            rowTemplate = uiPrefab.GetChildControl<Transform>("UISv_Reward/Prefab_Row").gameObject;
            subUIPanels.Add(rewardPanel);
        }
        for (int i = 0; i < _rows.Count; i++)
        {
            if (i >= rowGroups.Count)
            {
                RowGroup group = new RowGroup();
                group.InitGroup(NGUITools.AddChild(rewardTable.gameObject, rowTemplate));
                rowGroups.Add(group);
            }
            rowGroups[i].SetGroupValue(_rows[i]);
        }
        for (int i = _rows.Count; i < rowGroups.Count; i++)
            rowGroups[i].parent.SetActive(false);
        rewardTable.repositionNow = true;
    }

    /// <summary>
    /// The text of a language key the server sends; none for an empty key.
    /// </summary>
    protected static string Lang(string _key)
    {
        return string.IsNullOrEmpty(_key) ? string.Empty : GameMessage.GetLang(_key);
    }

    /// <summary>
    /// An activity's time from server seconds, "begin ~ end" or the begin alone; none before the
    /// server has told it.
    /// </summary>
    protected static string Time(long _begin, long _end = 0)
    {
        if (_begin == 0)
            return string.Empty;
        return _end == 0 ? TimeUtil.GetActivityTime(_begin) : TimeUtil.GetActivityTime(_begin, _end);
    }

    /// <summary>
    /// Rewards of a reply's item list that stand in the item table.
    /// </summary>
    protected static List<RewardStruct> Rewards(List<core.UniformItem.data> _items)
    {
        return RefReward.GetRewardList(_items);
    }

    /// <summary>
    /// Reached when the count meets the need; a row taken stays taken.
    /// </summary>
    protected static FetchStatus Reached(int _count, int _need, bool _taken)
    {
        return _taken ? FetchStatus.Fetched : (_count >= _need ? FetchStatus.Can : FetchStatus.Cannot);
    }

    private class RowGroup : UIGroup
    {
        private UILabelEx lblContent;
        private UIButton btnGet;
        private GameObject getDone;
        private ItemGroup[] items = new ItemGroup[4];
        private EventDelegate.Callback claim;

        public override void InitGroup(GameObject _parent)
        {
            base.InitGroup(_parent);
            lblContent = _parent.GetChildControl<UILabelEx>("Lbl_Content");
            btnGet = _parent.GetChildControl<UIButton>("Btn_Get");
            getDone = _parent.GetChildControl<Transform>("Btn_GetDone").gameObject;
            for (int i = 0; i < items.Length; i++)
            {
                items[i] = new ItemGroup();
                items[i].InitGroup(_parent.GetChildControl<Transform>("RewardList/Prefab_Reward" + i).gameObject);
            }
            EventDelegate.Set(btnGet.onClick, delegate() { if (claim != null) claim(); });
        }

        public void SetGroupValue(Row _row)
        {
            parent.SetActive(true);
            claim = _row.claim;
            lblContent.text = _row.text;
            btnGet.gameObject.SetActive(_row.claim != null && _row.status == FetchStatus.Can);
            getDone.SetActive(_row.status == FetchStatus.Fetched);
            int num = Mathf.Min(items.Length, _row.rewards.Count);
            for (int i = 0; i < num; i++)
            {
                items[i].Show(true);
                items[i].SetGroupValue(_row.rewards[i]);
                items[i].UseItemTips(UIWidget.Pivot.Top);
            }
            for (int i = num; i < items.Length; i++)
                items[i].Show(false);
        }
    }
}
