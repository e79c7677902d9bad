/*
 * Shows the reward preview for a locked element challenge. OnInitUIControlLogic binds four notice
 * containers, one per element type, and hides them all. It also stores and deactivates a shared
 * reward template. OpenWindow records the element and opens the window, and OnOpen shows only that
 * element's container. The container's reward list is filled from the card-chip rewards of the
 * element's first level, reusing pooled reward items.
 */
using UnityEngine;
using RenreVio;
using System.Collections.Generic;

public class ElementSelectNoticeWindow : BaseWindowWrapper<ElementSelectNoticeWindow>
{
    /// <summary>
    /// Static and shared by every ElementExplainTip. It must be assigned in OnInitUIControlLogic
    /// before any SetGroupValue clones it.
    /// </summary>
    public static GameObject REWARDUI_TEMPLATE = null;

    private ElementType elementType;

    /// <summary>
    /// One element's notice container, holding a table of reward items that grows on demand and is
    /// reused across refreshes.
    /// </summary>
    public class ElementExplainTip : UIGroup
    {
        public UIPanel uipanel;
        private UITable uiTable;
        public ElementType type;
        private List<RewardItemGroup> itemGroupList = new List<RewardItemGroup>();
        public override void InitGroup(GameObject _parent)
        {
            base.InitGroup(_parent);
            itemGroupList.Clear();
            uipanel = _parent.GetChildControl<UIPanel>("Container_Reward/UISv_RewardList/Panel");
            uiTable = uipanel.gameObject.GetComponentInChildrenFast<UITable>();

            if (uiTable != null)
            {
                // Alphabetic sorting orders the table's children by object name.
                uiTable.sorting = UITable.Sorting.Alphabetic;
            }
        }
        /// <summary>
        /// Calls Clear on each pooled reward item without destroying any of them.
        /// </summary>
        protected override void ClearGroup()
        {
            base.ClearGroup();
            foreach (var item in itemGroupList)
            {
                item.Clear();
            }
        }

        public void SetGroupValue(List<RewardStruct> _rsList)
        {
            // A null or empty list clears the pooled items and returns before the table is
            // repositioned.
            if (_rsList == null || _rsList.Count == 0)
            {
                ClearGroup();
                return;
            }

            for (int i = 0; i < _rsList.Count; i++)
            {
                RewardItemGroup item = null;
                if (i >= itemGroupList.Count)
                {
                    item = new RewardItemGroup();
                    GameObject obj = NGUITools.AddChild(uiTable.gameObject, REWARDUI_TEMPLATE);
                    // Copies the template's scale onto the clone so pooled items match the
                    // template's size.
                    obj.transform.localScale = REWARDUI_TEMPLATE.transform.localScale;
                    item.InitGroup(obj);
                    itemGroupList.Add(item);
                }
                item = itemGroupList[i];
                // Clones start inactive because the template was deactivated, so each used item is
                // activated here.
                item.parent.SetActive(true);
                item.SetData(_rsList[i]);
                item.SetCount(string.Empty, false);
                item.UseItemTips(UIWidget.Pivot.Right);
            }

            // Items beyond the new list length are hidden. Five pooled items and a three-reward
            // list hide the last two.
            for (int i = _rsList.Count; i < itemGroupList.Count; i++)
            {
                itemGroupList[i].parent.SetActive(false);
            }            
            uiTable.repositionNow = true;
        }

        public void Show(bool _show)
        {
            parent.SetActive(_show);
        }
    }

    /// <summary>
    /// Maps each of the four element types to its container. The keys are fixed at init.
    /// </summary>
    Dictionary<ElementType, ElementExplainTip> explainTipTable = new Dictionary<ElementType, ElementExplainTip>();

    protected override void OnInitUIControlLogic()
    {
        base.OnInitUIControlLogic();

        explainTipTable.Clear();
        //奖励模板
        REWARDUI_TEMPLATE = uiPrefab.GetChildControl<Transform>(("UISpr_Reward_Template")).gameObject;
        // The template is deactivated so it never shows itself, and clones inherit that inactive
        // state.
        REWARDUI_TEMPLATE.SetActive(false);

        // Containers Container_Notice0 to Container_Notice3 map to Earth, Water, Fire and Wind in
        // that order.
        ElementExplainTip BgGroup = new ElementExplainTip();
        BgGroup.InitGroup(uiPrefab.GetChildControl<Transform>("Container_Notice0").gameObject);
        BgGroup.type = ElementType.Earth;
        explainTipTable[ElementType.Earth] = BgGroup;

        // Each container's scroll panel is registered as a sub-panel of the window.
        subUIPanels.Add(BgGroup.uipanel);

        BgGroup = new ElementExplainTip();
        BgGroup.InitGroup(uiPrefab.GetChildControl<Transform>("Container_Notice1").gameObject);
        BgGroup.type = ElementType.Water;
        explainTipTable[ElementType.Water] = BgGroup;

        subUIPanels.Add(BgGroup.uipanel);

        BgGroup = new ElementExplainTip();
        BgGroup.InitGroup(uiPrefab.GetChildControl<Transform>("Container_Notice2").gameObject);
        BgGroup.type = ElementType.Fire;
        explainTipTable[ElementType.Fire] = BgGroup;

        subUIPanels.Add(BgGroup.uipanel);

        BgGroup = new ElementExplainTip();
        BgGroup.InitGroup(uiPrefab.GetChildControl<Transform>("Container_Notice3").gameObject);
        BgGroup.type = ElementType.Wind;
        explainTipTable[ElementType.Wind] = BgGroup;

        subUIPanels.Add(BgGroup.uipanel);

        // All containers start hidden. RefreshWnd later shows only the requested one.
        foreach (var item in explainTipTable.Values)
        {
            item.Show(false);
        }
    }

    #region BaseWnd

    protected override void OnOpen()
    {
        base.OnOpen();

        RefreshWnd();
    }

    #endregion

    public void OpenWindow(ElementType _type)
    {
        elementType = _type;

        DoOpen();
    }

    private void RefreshWnd()
    {
        // Only the container whose key equals the stored type is shown and filled. A type with no
        // container shows nothing.
        foreach (var type in explainTipTable.Keys)
        {
            bool show = type == elementType;
            explainTipTable[type].Show(show);
            if(show)
            {
                List<RefElementLevel> leveList = Singleton<ElementLevelMgr>.Instance.GetElementLevelList(elementType);
                // Rewards come from the first level in the manager's list. An element with no
                // levels leaves the container's previous contents unchanged.
                if (leveList.Count > 0)
                {
                    List<RewardStruct> rewardList = Singleton<ElementLevelMgr>.Instance.GetCardChipRewardList(leveList[0]);
                    explainTipTable[type].SetGroupValue(rewardList);
                }
            }
        }
    }
}
