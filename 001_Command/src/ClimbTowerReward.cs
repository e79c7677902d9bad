/*
 * Shows the per-layer rewards of an endless-level sweep and lets the player claim them. OpenWnd
 * stores a start layer and opens the window. OnOpen then runs the ViewSweepReward coroutine, which
 * asks EndlessLevelMgr for the rewarded layers between that start and the sweep maximum. It
 * reveals one LayerRewardGroup row per layer, waiting for each row's tween to finish before
 * starting the next. Rows are cloned from a hidden template found at init; closing destroys them
 * and resets startLevel to -1, so every opening must go through OpenWnd again.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ClimbTowerReward : BaseWindowWrapper<ClimbTowerReward>
{
    private UIButton btnClaimReward;
    private UIPanel rewardPanel;
    private UITable rewardTable;
    private UIScrollView scroll;
    private GameObject doneTip;

    private List<LayerRewardGroup> layerRewardUIList = new List<LayerRewardGroup>();

    /// <summary>
    /// Hidden row template, cloned once per reward layer; it is static, so each initialisation of
    /// the window replaces it.
    /// </summary>
    private static GameObject REWARD_PER_LEVEL;

    /// <summary>
    /// First layer of the sweep range; -1 means unset, and OnOpen refuses to show rewards while it
    /// holds -1.
    /// </summary>
    public int startLevel = -1;

    protected override void OnInitUIControlLogic()
    {
        base.OnInitUIControlLogic();

        btnClaimReward = uiPrefab.GetChildControl<UIButton>("Btn_AllReceive");
        EventDelegate.Set(btnClaimReward.onClick, OnClaimReward);
        rewardPanel = uiPrefab.GetChildControl<UIPanel>("Panel");
        scroll = uiPrefab.GetChildControl<UIScrollView>("Panel");
        rewardTable = uiPrefab.GetChildControl<UITable>("Panel/Table");
        subUIPanels.Add(rewardPanel);

        // The template stays in the table but inactive; clones start inactive too and are shown by
        // the row's own SetActive call when their layer is above zero.
        REWARD_PER_LEVEL = uiPrefab.GetChildControl<Transform>("Panel/Table/Container_Sweep").gameObject;
        REWARD_PER_LEVEL.SetActive(false);

        doneTip = uiPrefab.GetChildControl<Transform>("Panel/Table/Container_Extra").gameObject;
        doneTip.SetActive(false);
    }

    protected override void OnPreOpen()
    {
        base.OnPreOpen();
        // Registered here and removed in OnPreClose, so the return handler is attached only while
        // the window is open.
        EventDelegate.Add(Launch.OnClickReturn, DoClose);
    }

    protected override void OnPreClose()
    {
        base.OnPreClose();
        EventDelegate.Remove(Launch.OnClickReturn, DoClose);
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        if (startLevel != -1)
        {
            uiWindow.StartCoroutine(ViewSweepReward());
        }
        else
		{
			Debug.LogError("无尽关卡扫荡从0开始,起始层错误!");
		}
    }

    protected override void OnClose()
    {
        base.OnClose();
        for (int i = 0; i < layerRewardUIList.Count; ++i)
        {
            // Row objects are destroyed rather than hidden, so every opening rebuilds the list
            // from the template.
            layerRewardUIList[i].parent.Destroy();
        }
        layerRewardUIList.Clear();

      
        // Resetting forces the next opening to go through OpenWnd with a fresh start layer.
        startLevel = -1;

    }

    //_startLevel 开始层数
    public void OpenWnd(int _startLevel)
    {
        // -1 is the unset marker, so it is ignored and the window stays closed.
        if (_startLevel == -1)
        {
            return;
        }
        startLevel = _startLevel;
        Open();
    }

    public IEnumerator ViewSweepReward()
    {
        doneTip.SetActive(false);
        scroll.ResetPosition();
        EndlessLevelInfo progressInfo = Singleton<EndlessLevelMgr>.Instance.progressInfo;
        // Without a pending sweep reward the coroutine exits early, leaving the list empty and the
        // done tip hidden.
        if (!progressInfo.data.waitSweepReward)
        {
            yield break;
        }
        List<int> layers = Singleton<EndlessLevelMgr>.Instance.GetHasRewardLayerList(startLevel, Singleton<EndlessLevelMgr>.Instance.progressInfo.SweapMaxLevel);

        int layerCount = layers.Count;
        if (layerCount == 0)
        {
            yield break;
        }
        // Existing rows are reused by index and only missing ones are cloned; after OnClose the
        // list is empty, so normally every row is new.
        int uiCount = layerRewardUIList.Count;
        for (int i = 0; i < layerCount; i++)
        {
            if (i >= uiCount)
            {
                LayerRewardGroup layerGroup = new LayerRewardGroup();
                GameObject ob = NGUITools.AddChild(rewardTable.gameObject, REWARD_PER_LEVEL);
                layerGroup.InitGroup(ob);
                layerRewardUIList.Add(layerGroup);
            }


            layerRewardUIList[i].SetLayerRewardGroupValue(layers[i]);

            layerRewardUIList[i].parent.ResetTween(true);
            layerRewardUIList[i].parent.BeginTween(true, true);

            // Waiting for delay plus duration makes rows appear one at a time; for example, a 0.1
            // s delay and a 0.3 s duration pause 0.4 s per layer.
            yield return new WaitForSeconds(layerRewardUIList[i].tween.delay + layerRewardUIList[i].tween.duration);
        }

        doneTip.SetActive(true);
        // Names are zero-padded to ten digits so that string order equals numeric order. With 3
        // layers the tip gets int.MaxValue - 13 = 2147483634, below the row names of layers 1 to
        // 12 (int.MaxValue minus the layer).
        doneTip.name = (int.MaxValue - (layerCount + 10)).ToString("D10");
        rewardTable.Reposition();
    }

    void OnClaimReward()
    {
        // The window closes whether or not anything is claimed; the request is only sent while the
        // reward is still pending.
        BaseWindowWrapper<ClimbTowerReward>.Close();
        if (!Singleton<EndlessLevelMgr>.Instance.progressInfo.data.waitSweepReward)
        {
            return;
        }

        Singleton<EndlessLevelMgr>.Instance.Send_ReceiveSweepEndlessPrize();
    }

    /// <summary>
    /// One row bound to a layer number: a title, gold and currency labels, plus a grid of item
    /// icons.
    /// </summary>
    public class LayerRewardGroup : UIGroup
    {
        private UILabelEx lblTitle;
        private UILabelEx lblGold;
        private UILabelEx lblOther;
        private UIGrid uigrid;
        public UITweener tween;

        private List<BagItemGroup> itemGroupList = new List<BagItemGroup>();

        public override void InitGroup(GameObject _parent)
        {
            base.InitGroup(_parent);
            lblTitle = parent.GetChildControl<UILabelEx>("Lbl_Title");
            lblGold = parent.GetChildControl<UILabelEx>("Lbl_Gold");
            lblOther = parent.GetChildControl<UILabelEx>("Lbl_Currency");
            uigrid = parent.GetChildControl<UIGrid>("Grid");
            // The tween sits on the row root itself; ViewSweepReward reads its delay and duration
            // to pace the reveal.
            tween = _parent.GetComponent<UITweener>();
        }

        protected override void ClearGroup()
        {
            base.ClearGroup();
            for (int i = 0; i < itemGroupList.Count; ++i)
            {
                // Item icons are created on each value call and destroyed only here.
                itemGroupList[i].parent.Destroy();
            }
            itemGroupList.Clear();
        }

        public void SetLayerRewardGroupValue(int _layer)
        {
            // Layers of zero or below hide the row and drop its item icons.
            parent.SetActive(_layer > 0);

            if (_layer <= 0) { ClearGroup(); return; }

            RefEndlessLevel levelRef = RefEndlessLevel.GetRef(_layer);
            // Missing config stops here, leaving the row active with its labels unchanged.
            if (null == levelRef) { return; }

            RefLevel refLv = RefLevel.GetRefLevel(levelRef.LevelID);
            if (null == refLv) { return; }

            lblTitle.text = string.Format(GameMessage.GetLang("TheDreamLevel"), _layer);

            int gold = RefReward.GetValue(refLv.Reward, PrizeType.Gold);
            lblGold.SetActive(gold > 0);
            lblGold.text = gold.ToString();

            int dream = RefReward.GetValue(refLv.Reward, PrizeType.DreamCoin);
            // The currency amount is doubled while the endless-level double-drop flag equals 1, so
            // 30 becomes 60; gold is never doubled.
            dream = Singleton<ActivityMgr>.Instance.doubleDropData.endlessLvOpen == 1 ? dream * 2 : dream;
            lblOther.SetActive(dream > 0);
            lblOther.text = dream.ToString();

            List<RewardStruct> itemReward = RefReward.GetItemRewardList(refLv.Reward);
            int itemCount = itemReward.Count;
            uigrid.gameObject.SetActive(itemCount > 0);
            if (itemCount > 0)
            {
                for (int i = 0; i < itemCount; ++i)
                {
                    RewardStruct _reward = itemReward[i];
                    BagItemGroup itemGroup = new BagItemGroup();
                    GameObject itemParent = NGUITools.AddChild(uigrid.gameObject, Singleton<CommonControlMgr>.Instance.PrefabItem);
                    itemGroup.InitGroup(itemParent);
                    itemGroup.SetGroupValue(_reward, true);
                    itemGroup.UseItemTips(UIWidget.Pivot.Top);
                    itemGroupList.Add(itemGroup);
                }
                // Uses the same naming as the done tip: layer 5 gives 2147483642, so higher layers
                // get smaller names.
                parent.name = (int.MaxValue - _layer).ToString("D10");
                uigrid.Reposition();
            }
            else
            {
                parent.name = (int.MaxValue - _layer).ToString("D10");
            }
        }
    }
}
