/*
 * Shows the results of a sweep, reading an S_CleanSweeping reply set by ViewSweepResult, which
 * must run before the window opens because OnOpen starts a coroutine that reads it. Each
 * sweepPrizeList entry except the last becomes a row cloned from a template row. Rows are filled
 * and animated one at a time, and each waits for its tween before the next begins. The last entry
 * goes to a separate extra section whose experience total also includes addExp. Finishing the
 * close tween chains into the level-up window and then the boss-appearance check.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using c2g;
using core;

public class SweepResultWindow : BaseWindowWrapper<SweepResultWindow>
{
    /// <summary>
    /// One row per sweep round: totals gold and team experience into labels and creates an item
    /// icon for every other prize.
    /// </summary>
    public class UISweepGroup : UIGroup
    {
        public UILabelEx sweepTimes;
        public UILabelEx goldLabel;
        public UILabelEx expLabel;
        public UIGrid rewardGrid;
        public GameObject tip;
        public UITweener tween;

        /// <summary>
        /// Recomputed from zero on every SetGroupValue call.
        /// </summary>
        private int gold;
        private int exp;

        public List<ItemGroup> itemList = new List<ItemGroup>();

        public override void InitGroup(GameObject _parent)
        {
            base.InitGroup(_parent);

            sweepTimes = _parent.GetChildControl<UILabelEx>("Lbl_SweepTime");
            goldLabel = _parent.GetChildControl<UILabelEx>("Lbl_Gold");
            expLabel = _parent.GetChildControl<UILabelEx>("Lbl_Exp");
            rewardGrid = _parent.GetChildControl<UIGrid>("Grid");
            tip = _parent.GetChildControl<Transform>("Lbl_Tip").gameObject;
            tween = _parent.GetComponent<UITweener>();
        }

        protected override void ClearGroup()
        {
            base.ClearGroup();

            for (int i = 0; i < itemList.Count; i++)
            {
                itemList[i].parent.Destroy();
            }
            itemList.Clear();
        }

        public void SetGroupValue(core.CleanSweepingPrize.data _reward)
        {
            // A null round hides the row and destroys its item icons.
            parent.SetActive(_reward != null);
            if (_reward == null)
            {
                ClearGroup();
                return;
            }

            // sweepingIndex counts from zero, so round index 0 is shown as 1.
            sweepTimes.text = GameMessage.GetLang("$sweeptimes", _reward.sweepingIndex + 1u);

            gold = 0;
            exp = 0;

            int itemCount = 0;
            // Gold and TeamExp prizes are summed; every other prize type becomes an ItemGroup
            // under the row's grid.
            for (int i = 0; i < _reward.prizeList.Count; i++)
            {
                core.FightPrize.data prize = _reward.prizeList[i];

                if (prize.prizeType == (int)PrizeType.Gold)
                {
                    gold += prize.amount;
                }
                else if (prize.prizeType == (int)PrizeType.TeamExp)
                {
                    exp += prize.amount;
                }
                else
                {
                    itemCount++;

                    var item = new ItemGroup();
                    var go = NGUITools.AddChild(rewardGrid.gameObject, Singleton<CommonControlMgr>.Instance.PrefabItem);
                    item.InitGroup(go);
                    item.SetGroupValue(new RewardStruct((PrizeType)prize.prizeType, prize.prizeID, prize.amount), false);
                    item.UseItemTips(UIWidget.Pivot.Top);
                    itemList.Add(item);
                }
            }

            goldLabel.text = gold.ToString();
            expLabel.text = exp.ToString();
            // The tip is visible only when the round produced no item icons.
            tip.gameObject.SetActive(itemCount == 0);

            // Index 0 gives "2147483647" and index 1 gives "2147483646", so names fall as rounds
            // rise; the ten-digit padding keeps text order equal to numeric order if siblings are
            // sorted by name.
            parent.name = ((uint)int.MaxValue - _reward.sweepingIndex).ToString("D10");

            rewardGrid.Reposition();
        }
    }

    UIButton buttonClose;
    UIPanel rewardPanel;
    UIScrollView scroll;
    UITable rewardTable;

    /// <summary>
    /// Template row that is cloned for each sweep round.
    /// </summary>
    GameObject tempSweep;
    /// <summary>
    /// Reply set by ViewSweepResult and read by the ViewSweepReward coroutine.
    /// </summary>
    c2g.S_CleanSweeping.data sweepData;

    /// <summary>
    /// Rows reused by index while the window is open and destroyed in OnClose.
    /// </summary>
    List<UISweepGroup> sweepList = new List<UISweepGroup>();

    GameObject extraReward;
    UIGrid extraGrid;
    GameObject extraTip;
    UILabelEx extraExp;
    UILabelEx extraGold;
    List<ItemGroup> extraItem = new List<ItemGroup>();

    UITweener closeTween;

    protected override void OnInitUIControlLogic()
    {
        base.OnInitUIControlLogic();

        buttonClose = uiPrefab.GetChildControl<UIButton>("Container_Ok/Btn_OK");
        closeTween = uiPrefab.GetChildControl<UITweener>("Container_Ok");
        // Adds a click trigger to the OK container, so clicking it returns just as the OK button
        // does.
        UIEventTrigger closeTrigger = NGUITools.AddMissingComponent<UIEventTrigger>(closeTween);


        EventDelegate.Add(buttonClose.onClick, OnReturn);
        EventDelegate.Add(closeTrigger.onClick, OnReturn);

        extraReward = uiPrefab.GetChildControl<Transform>("Panel/Table/Container_Extra").gameObject;
        extraReward.SetActive(false);
        extraGrid = uiPrefab.GetChildControl<UIGrid>("Panel/Table/Container_Extra/Grid");
        extraTip = uiPrefab.GetChildControl<Transform>("Panel/Table/Container_Extra/Lbl_RewardTip").gameObject;
        extraExp = uiPrefab.GetChildControl<UILabelEx>("Panel/Table/Container_Extra/Lbl_Exp");
        extraGold = uiPrefab.GetChildControl<UILabelEx>("Panel/Table/Container_Extra/Lbl_Gold");

        rewardPanel = uiPrefab.GetChildControl<UIPanel>("Panel");
        scroll = uiPrefab.GetChildControl<UIScrollView>("Panel");
        rewardTable = uiPrefab.GetChildControl<UITable>("Panel/Table");

        tempSweep = uiPrefab.GetChildControl<Transform>("Panel/Table/Container_Sweep").gameObject;

        subUIPanels.Add(rewardPanel);
    }

    protected override void OnPreOpen()
    {
        base.OnPreOpen();
    }

    protected override void OnOpen()
    {
        base.OnOpen();

        // The coroutine runs on the window's MonoBehaviour.
        uiWindow.StartCoroutine(ViewSweepReward());
    }

    protected override void OnPreClose()
    {
        base.OnPreClose();
    }

    protected override void OnClose()
    {
        base.OnClose();

        // Destroying rows and extra icons here means every open rebuilds them from the current
        // reply.
        for (int i = 0; i < sweepList.Count; i++)
        {
            sweepList[i].parent.Destroy();
        }
        sweepList.Clear();

        for (int i = 0; i < extraItem.Count; i++)
        {
            extraItem[i].parent.Destroy();
        }
        extraItem.Clear();
    }

    IEnumerator ViewSweepReward()
    {
        var gold = 0;
        // Extra experience starts from addExp. The exp and gold totals collected below are shown
        // in the extra labels.
        var exp = sweepData.addExp;


        extraReward.SetActive(false);
        scroll.ResetPosition();

        // Stops before the last entry, which belongs to the extra section: with 4 entries, indices
        // 0 to 2 become rows and 3 goes to the extra section; with 1 entry no rows are made.
        for (int i = 0; i < sweepData.sweepPrizeList.Count - 1; i++)
        {
            core.CleanSweepingPrize.data sweepPrize = sweepData.sweepPrizeList[i];

            // Creates a row only when none exists yet for this index.
            if (sweepList.Count <= i)
            {
                UISweepGroup group = new UISweepGroup();
                GameObject go = NGUITools.AddChild(rewardTable.gameObject, tempSweep);
                group.InitGroup(go);

                sweepList.Add(group);
            }
            sweepList[i].SetGroupValue(sweepPrize);
            sweepList[i].parent.ResetTween(true);
            sweepList[i].parent.BeginTween(true, true);

            // Waits for the row's tween delay plus duration, so rows appear one after another.
            yield return new WaitForSeconds(sweepList[i].tween.delay + sweepList[i].tween.duration);
        }

        int count = 0;
        extraReward.SetActive(true);
        // The start is clamped at zero, so with n entries only index n-1 is read; with an empty
        // list the body never runs and the extra labels keep their earlier text.
        for (int i = Mathf.Max(0, sweepData.sweepPrizeList.Count - 1); i < sweepData.sweepPrizeList.Count; i++)
        {
            var sweepPrize = sweepData.sweepPrizeList[i];

            for (int j = 0; j < sweepPrize.prizeList.Count; j++)
            {
                core.FightPrize.data prize = sweepPrize.prizeList[j];
                if (prize.prizeType == (int)PrizeType.Gold)
                {
                    gold += prize.amount;
                }
                else if (prize.prizeType == (int)PrizeType.TeamExp)
                {
                    exp += prize.amount;
                }
                else
                {
                    count++;

                    var item = new ItemGroup();
                    var go = NGUITools.AddChild(extraGrid.gameObject, Singleton<CommonControlMgr>.Instance.PrefabItem);
                    item.InitGroup(go);
                    item.SetGroupValue(new RewardStruct((PrizeType)prize.prizeType, prize.prizeID, prize.amount), false);
                    item.UseItemTips(UIWidget.Pivot.Top);
                    extraItem.Add(item);
                }
            }

            // exp began at addExp, so the label shows addExp plus the last entry's TeamExp.
            extraExp.text = exp.ToString();
            extraGold.text = gold.ToString();

            // Uses the same descending-name scheme as the rows.
            extraReward.name = ((uint)int.MaxValue - sweepPrize.sweepingIndex).ToString("D10");
        }

        extraTip.gameObject.SetActive(count == 0);
        extraGrid.Reposition();

        // Starts the extra section's tween only after every row has finished.
        extraReward.ResetTween(true);
        extraReward.BeginTween(true, true);
    }

    void BossLevelAppear()
    {
        WinMsg.SendMsg(WinMsgType.FocusButton, uiPrefab);

        // The boss window opens only when new bosses were counted; the count is cleared in both
        // cases.
        if (Singleton<BossLevelMgr>.Instance.newBossCount > 0)
        {
            BossAppearWindow.instance.OpenBossAppear(false);
        }

        // Resets the count of new bosses once it has been checked.
        Singleton<BossLevelMgr>.Instance.newBossCount = 0;
    }

    void CheckUpgrade()
    {
        // The level-up window gets BossLevelAppear as its continuation, so the boss check runs
        // after it in either branch.
        if (Singleton<PlayerInforMgr>.Instance.levelChange)
        {
            LevelUpWindow.instance.OpenLevelChangeWindow(BossLevelAppear);
        }
        else
        {
            BossLevelAppear();
        }
    }

    public void ViewSweepResult(c2g.S_CleanSweeping.data _data)
    {
        sweepData = _data;

        uiPrefab.ResetTween(false);
        // Added as one-shot, so CheckUpgrade runs once, on the next finish of the close tween.
        EventDelegate.Add(closeTween.onFinished, CheckUpgrade, true);

        // Opens after sweepData is set, because OnOpen starts the coroutine that reads it.
        DoOpen();
    }
}
