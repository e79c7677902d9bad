/*
 * Drives the online-time reward entry button on the main window and the reward window that the
 * button opens. Both classes subscribe to Launch.TimerInSecond in their pre-open hooks and
 * unsubscribe in their pre-close hooks. Each second they re-read the remaining seconds and the
 * next reward id from OnlineRewardMgr, then toggle labels, the claim button, a rotation tween and
 * an effect to match. While open, the window registers a network handler for the fetch reply. On
 * success that handler shows GetRewardWindow with the reward list and closes the window. Reward
 * rows are pooled by list position and reused across refreshes.
 */
using System.Collections.Generic;
using RenreVio;
using c2g;
using UnityEngine;

//在线奖励按钮
public class OnlineRewardButtonUI
{
    /// <summary>
    /// Root of the entry button; hidden each tick in which there is no next reward.
    /// </summary>
    private GameObject parentGO;
    private UIButton enterButton;
    private UISprite redTipSprite;
    private UILabel leftTimeLabel;
    private UILabel getLabel;
    /// <summary>
    /// Non-null only while the claimable effect is playing. It guards the calls so that BeginEffect
    /// runs once per claimable period and StopEffect runs only when an effect was started.
    /// </summary>
    private UINormalEffect hadRwdEffect;
    private TweenRotation tweenRotation;

    /// <summary>
    /// The click opens the reward window. The background spin stays off until the first tick finds
    /// the reward claimable.
    /// </summary>
    public OnlineRewardButtonUI(GameObject _parentGO)
    {
        parentGO = _parentGO;
        enterButton = _parentGO.GetComponent<UIButton>();
        EventDelegate.Set(enterButton.onClick, OnlineTimeWindow.Open);
        redTipSprite = _parentGO.GetChildControl<UISprite>("Spt_Tip");
        leftTimeLabel = _parentGO.GetChildControl<UILabel>("Lbl_Time");
        getLabel = _parentGO.GetChildControl<UILabel>("Lbl_Get");

        tweenRotation = _parentGO.GetChildControl<TweenRotation>("Spt_Bg");
        tweenRotation.enabled = false;
    }

    /// <summary>
    /// Must be paired with OnPreClose. Otherwise the handler stays on the static timer and keeps
    /// updating this button after it is closed.
    /// </summary>
    public void OnPreOpen()
    {
        Launch.TimerInSecond += UpdateInSecond;
    }

    public void PlayeMoveAnim()
    {
        enterButton.gameObject.BeginTween(true, true);
    }

    public void OnPreClose()
    {
        Launch.TimerInSecond -= UpdateInSecond;
    }

    private void UpdateInSecond()
    {
        // A negative id means no further reward exists. The whole button is hidden and the rest of
        // the update is skipped.
        int nextRwdId = OnlineRewardMgr.Instance.GetNextRwdId();
        if (nextRwdId < 0)
        {
            parentGO.SetActive(false);
            return;
        }
        parentGO.SetActive(true);

        int leftTimes = OnlineRewardMgr.Instance.GetRemainSeconds();
        // Zero or less means the reward is claimable. The countdown is cleared, the get label is
        // shown, the background spins, and the effect starts once.
        if (leftTimes <= 0)
        {
            leftTimeLabel.text = string.Empty;
            getLabel.gameObject.SetActive(true);
            tweenRotation.enabled = true;
            if (null == hadRwdEffect)
            {
                hadRwdEffect = UINormalEffect.BeginEffect(MainWindow.instance, "UI_Onlinepackage", parentGO, 0, 0);
            }
        }
        else
        {
            redTipSprite.gameObject.SetActive(0 == leftTimes);
            leftTimeLabel.text = TimeUtil.SecondsToTime_Twe(leftTimes);
            getLabel.gameObject.SetActive(false);
            tweenRotation.enabled = false;
            // Leaving the claimable state stops the effect and clears the field, so the next
            // claimable period starts a fresh effect.
            if (null != hadRwdEffect)
            {
                UINormalEffect.StopEffect(parentGO);
                hadRwdEffect = null;
            }
        }
    }
}

//在线奖励界面
public class OnlineTimeWindow : BaseWindowWrapper<OnlineTimeWindow>
{
    private UILabel haveRwdLabel;
    private UILabel noRwdLabel;
    private UILabel leftTimeLabel;
    private UIButton getRwdButton;
    private UITable table;
    private GameObject itemPrefab;

    /// <summary>
    /// Reward rows keyed by position 0..n-1. Rows are created on demand and never destroyed, only
    /// hidden and reused.
    /// </summary>
    private Dictionary<int, TableItem> itemDict = new Dictionary<int, TableItem>();

    protected override void OnInitUIControlLogic()
    {
        base.OnInitUIControlLogic();

        haveRwdLabel = uiPrefab.GetChildControl<UILabel>("Lbl_TipGetReward");
        noRwdLabel = uiPrefab.GetChildControl<UILabel>("Lbl_Tip");
        leftTimeLabel = uiPrefab.GetChildControl<UILabel>("Lbl_Time");
        leftTimeLabel.gameObject.SetActive(true);
        getRwdButton = uiPrefab.GetChildControl<UIButton>("Btn_Get");
        // The claim button sends the request straight through the manager. The reply arrives
        // through OnFetchOnlineReward, which is registered only while the window is open.
        EventDelegate.Set(getRwdButton.onClick, OnlineRewardMgr.Instance.SendFetchOnlineRwd);

        table = uiPrefab.GetChildControl<UITable>("UISv_Reward/Panel/UIGrid");
        itemPrefab = LocalAssetMgr.Instance.Load_UI("Prefab_Reward");

        subUIPanels.Add(uiPrefab.GetChildControl<UIPanel>("UISv_Reward/Panel"));
    }

    protected override void OnPreOpen()
    {
        base.OnPreOpen();

        // The unregister in OnPreClose must use the same two ids and the same callback, or the
        // handler outlives the window.
        ProtolHandler.Instance.RegisterHandler(12, 1, OnFetchOnlineReward, true);
        EventDelegate.Add(Launch.OnClickReturn, DoClose);
        Launch.TimerInSecond += UpdateInSecond;
        RefreshUI();
    }

    protected override void OnPreClose()
    {
        base.OnPreClose();

        ProtolHandler.Instance.UnregisterHandler(12, 1, OnFetchOnlineReward);
        EventDelegate.Remove(Launch.OnClickReturn, DoClose);
        Launch.TimerInSecond -= UpdateInSecond;
    }

    /// <summary>
    /// Repeats only the countdown part of RefreshUI each tick. The reward rows are built once per
    /// open and not rebuilt here.
    /// </summary>
    private void UpdateInSecond()
    {
        int leftSecond = OnlineRewardMgr.Instance.GetRemainSeconds();
        if (leftSecond > 0)
        {
            haveRwdLabel.gameObject.SetActive(false);
            noRwdLabel.gameObject.SetActive(true);
            leftTimeLabel.gameObject.SetActive(true);
            getRwdButton.isEnabled = false;
            leftTimeLabel.text = TimeUtil.SecondsToTime_Twe(leftSecond);
        }
        else
        {
            haveRwdLabel.gameObject.SetActive(true);
            noRwdLabel.gameObject.SetActive(false);
            leftTimeLabel.gameObject.SetActive(false);
            getRwdButton.isEnabled = true;
        }
    }

    /// <summary>
    /// Sets the countdown state first, then fills rows for the next reward id. If no RefOnlineAward
    /// matches, it returns after the labels and leaves any existing rows as they were.
    /// </summary>
    private void RefreshUI()
    {
        int leftSecond = OnlineRewardMgr.Instance.GetRemainSeconds();
        if (leftSecond > 0)
        {
            haveRwdLabel.gameObject.SetActive(false);
            noRwdLabel.gameObject.SetActive(true);
            leftTimeLabel.gameObject.SetActive(true);
            getRwdButton.isEnabled = false;
            leftTimeLabel.text = TimeUtil.SecondsToTime_Twe(leftSecond);
        }
        else
        {
            haveRwdLabel.gameObject.SetActive(true);
            noRwdLabel.gameObject.SetActive(false);
            getRwdButton.isEnabled = true;
            leftTimeLabel.gameObject.SetActive(false);
        }
        RefOnlineAward refAward = RefOnlineAward.GetRef(OnlineRewardMgr.Instance.GetNextRwdId());
        if (refAward == null)
        {
            return;
        }

        // All rows are hidden first so that pooled rows beyond the new list stay hidden. For
        // example, if the previous reward had 4 items and the new one has 2, rows 0–1 are
        // re-initialised and shown while rows 2–3 stay hidden.
        foreach (KeyValuePair<int, TableItem> kvp in itemDict)
        {
            kvp.Value.SetActive(false);
        }

        List<RewardStruct> rewardList = RefReward.GetRewardList(refAward.RewardID);
        for (int i = 0; i < rewardList.Count; ++i)
        {
            TableItem tableItem = null;
            if (!itemDict.TryGetValue(i, out tableItem))
            {
                GameObject itemObject = NGUITools.AddChild(table.gameObject, itemPrefab);
                tableItem = new TableItem(itemObject);
                tableItem.Init(rewardList[i]);
                // itemDict.Count equals i here because rows are only ever added in order from 0,
                // so a later TryGetValue(i) finds this row.
                itemDict.Add(itemDict.Count, tableItem);
            }
            else
            {
                tableItem.Init(rewardList[i]);
            }
            tableItem.SetActive(true);
            table.repositionNow = true;
        }
    }

    /// <summary>
    /// Only a success result does anything. Any other result leaves this window open with no
    /// feedback from this handler.
    /// </summary>
    private void OnFetchOnlineReward(NetworkPacket _msg)
    {
        c2g.S_FetchOnlineAward.data param = _msg.GetPacketData<c2g.S_FetchOnlineAward.data>();
        if (param.ret == core.ProtoEnum.GeneralErrorResult.GENERAL_SUCCESS)
        {
            RefOnlineAward refAward = RefOnlineAward.GetRef(OnlineRewardMgr.Instance.GetNextRwdId());
            if (refAward == null)
            {
                return;
            }
            GetRewardWindow.Open();
            GetRewardWindow.instance.SetData(RefReward.GetRewardList(refAward.RewardID));

            OnlineTimeWindow.Close();
        }
    }

    /// <summary>
    /// Wraps one instantiated reward row: an ItemGroup bound to the row object, with item tips
    /// pivoted to the right.
    /// </summary>
    private class TableItem
    {
        protected GameObject parentGO;

        private ItemGroup itemGroup;

        public TableItem(GameObject _parent)
        {
            parentGO = _parent;
            itemGroup = new ItemGroup();
            itemGroup.InitGroup(_parent);
            itemGroup.UseItemTips(UIWidget.Pivot.Right);
        }

        public void Init(RewardStruct _value)
        {
            itemGroup.SetGroupValue(_value);
        }

        public void SetActive(bool _value)
        {
            parentGO.SetActive(_value);
        }
    }
}
