/*
 * A tabbed recycle window with four pages (melt, recast, sell, merge), only one of which is
 * visible at a time. Clicking a tab assigns CurTab, which refreshes only when the tab actually
 * changes. RefrehsWnd hides every page, shows the current one and reapplies the lock state.
 * DefaultOpen stores a tab in autoRedirect before opening, so OnOpen starts there instead of on
 * Melt. The recast and merge tabs stay hidden until their features unlock, and each runs a
 * one-time guide the first time it is shown.
 */
using UnityEngine;

public class RecyleWindow : BaseWindowWrapper<RecyleWindow>
{
    public RecyleMeltGroup meltGroup = new RecyleMeltGroup();
    public RecyleRecastGroup recastGroup = new RecyleRecastGroup();
    public RecyleSellGroup sellGroup = new RecyleSellGroup();
    public RecyleMergeGroup mergeGroup = new RecyleMergeGroup();

    private Recyle_Type curTab = Recyle_Type.Melt;
    /// <summary>
    /// Slots follow tab order: 0 Melt, 1 Recast, 2 Sell, 3 Merge. CheckUnlock addresses slots 1 and
    /// 3 directly.
    /// </summary>
    UIButton[] tabButtons = new UIButton[4];

    /// <summary>
    /// Write-only; assigning the tab already selected does nothing.
    /// </summary>
    public Recyle_Type CurTab
    {
        set
        {
            if (curTab != value)
            {
                curTab = value;
                RefrehsWnd();
            }
        }
    }

    private Recyle_Type autoRedirect;
    private UILabelEx lockRebirth;
    private UILabelEx lockMerge;

    protected override void OnInitUIControlLogic()
    {
        base.OnInitUIControlLogic();

        tabButtons[0] = uiPrefab.gameObject.GetChildControl<UIButton>("Tge_Soul");
        EventDelegate.Add(tabButtons[0].onClick, delegate() 
        {
            CurTab = Recyle_Type.Melt;
        });

        tabButtons[1] = uiPrefab.gameObject.GetChildControl<UIButton>("Tge_Relive");
        EventDelegate.Add(tabButtons[1].onClick, delegate() 
        {
            CurTab = Recyle_Type.Recast;
        });

        tabButtons[2] = uiPrefab.gameObject.GetChildControl<UIButton>("Tge_Sell");
        EventDelegate.Add(tabButtons[2].onClick, delegate() 
        {
            CurTab = Recyle_Type.Sell;
        });

        tabButtons[3] = uiPrefab.gameObject.GetChildControl<UIButton>("Tge_Merge");
        EventDelegate.Add(tabButtons[3].onClick, delegate()
        {
            CurTab = Recyle_Type.Merge;
        });

        meltGroup.OnInitUI(this, uiPrefab.GetChildControl<Transform>("Content_Soul").gameObject);
        recastGroup.OnInitUI(this, uiPrefab.GetChildControl<Transform>("Content_Relive").gameObject);
        sellGroup.OnInitUI(this, uiPrefab.GetChildControl<Transform>("Content_Sell").gameObject);
        mergeGroup.OnInitUI(this, uiPrefab.GetChildControl<Transform>("Content_Merge").gameObject);

        lockRebirth = uiPrefab.GetChildControl<UILabelEx>("Relive_OpenLevel");
        lockMerge = uiPrefab.GetChildControl<UILabelEx>("Merge_OpenLevel");

        // All pages start hidden after setup; OnOpen shows the right one.
        DisableAllTab();
    }

    protected override void OnPreOpen()
    {
        base.OnPreOpen();
        // The melt and sell pages both refresh their amounts on UpdateUniformItem while the window
        // is open. Both registrations are undone in OnPreClose.
        WinMsg.RegisterMsg(WinMsgType.UpdateUniformItem, meltGroup.RefreshAmount);
        WinMsg.RegisterMsg(WinMsgType.UpdateUniformItem, sellGroup.RefreshAmount);

        PlayerResourceBarWindow.instance.SwitchWindow(ToggleWindow.Recyle);

        EventDelegate.Add(Launch.OnClickReturn, OnReturn);
    }

    protected override void OnPreClose()
    {
        WinMsg.UnregisterMsg(WinMsgType.UpdateUniformItem, meltGroup.RefreshAmount);
        WinMsg.UnregisterMsg(WinMsgType.UpdateUniformItem, sellGroup.RefreshAmount);

        EventDelegate.Remove(Launch.OnClickReturn, OnReturn);
        base.OnPreClose();
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        // curTab is assigned directly, bypassing the CurTab setter, so RefrehsWnd is called
        // explicitly below.
        curTab = autoRedirect != Recyle_Type.None ? autoRedirect : Recyle_Type.Melt;
        autoRedirect = Recyle_Type.None;
        SetTabViewType(curTab);
        RefrehsWnd();
    }

    protected override void OnClose()
    {
        base.OnClose();
        DisableAllTab();
    }

    /// <summary>
    /// The tab must be stored before opening, because OnOpen reads autoRedirect to choose its
    /// starting tab.
    /// </summary>
    public void DefaultOpen(Recyle_Type _type)
    {
        autoRedirect = _type;
        WindowManager.Instance.OpenAndRecordAllOpen<RecyleWindow>(RecyleWindow.instance,
        PlayerResourceBarWindow.instance);
    }

    void RefrehsWnd()
    {
        DisableAllTab();
        switch (curTab)
        {
            case Recyle_Type.Melt:
                meltGroup.SetActive(true);
                break;
            case Recyle_Type.Recast:
                // The first time the recast page is shown, this marks the feature unlocked,
                // completes guide group 55 and opens its NPC guide. Later visits skip this block.
                if (!GameGuideMgr.Instance.AlreadyGuide(55))
                {
                    UnlockFounctionMgr.Instance.FinishUnlock(UnlockType.Rebirth);
                    GameGuideMgr.Instance.FinishGuideGroup(55, true);
                    NpcGuideWindow.instance.OpenNpcGuide("NPC_GuideRebirth");
                }
                recastGroup.SetActive(true);
                break;
            case Recyle_Type.Sell:
                sellGroup.SetActive(true);
                break;
            case Recyle_Type.Merge:
                if (!GameGuideMgr.Instance.AlreadyGuide(56))
                {
                    UnlockFounctionMgr.Instance.FinishUnlock(UnlockType.Merge);
                    GameGuideMgr.Instance.FinishGuideGroup(56, true);
                    NpcGuideWindow.instance.OpenNpcGuide("NPC_GuideMerge");
                }
                mergeGroup.SetActive(true);
                break;
        }

        // Lock state is rechecked on every refresh, because showing a page can itself complete an
        // unlock.
        CheckUnlock();
    }

    void DisableAllTab()
    {
        meltGroup.SetActive(false);
        recastGroup.SetActive(false);
        sellGroup.SetActive(false);
        mergeGroup.SetActive(false);
    }

    void SetTabViewType(Recyle_Type _type)
    {
        // This writes autoRedirect again after OnOpen cleared it, so afterwards it holds the tab
        // the window opened on.
        autoRedirect = _type;
        // This assumes Melt to Merge have the values 1 to 4 in tab order; e.g. Melt maps to slot
        // 0. Setting the toggle highlights the matching tab.
        tabButtons[(int)_type -1].GetComponent<UIToggle>().value = true;
    }

    void CheckUnlock()
    {
        // While rebirth is not ready, the level hint is shown and the recast tab button is hidden;
        // once it is ready, the reverse applies.
        var resultL = UnlockFounctionMgr.Instance.IsReadyOrUnlock(UnlockType.Rebirth, false);
        lockRebirth.text = GameMessage.GetLang("LevelOpenAfterLevelUp", RefGeneral.GetIntValue("RebirthOpenLevel", 0));
        lockRebirth.gameObject.SetActive(!resultL);
        tabButtons[1].gameObject.SetActive(resultL);
        // The guide circle marks the recast tab only after it unlocks and before guide 55 is done;
        // otherwise any running effect is stopped.
        if (resultL && !GameGuideMgr.Instance.AlreadyGuide(55))
        {
            UIWidgetEffect.BeginEffect(this, "UI_GuideCircle", tabButtons[1].gameObject, true);
        }
        else
        {
            UIWidgetEffect.StopEffect(tabButtons[1].gameObject);
        }

        // The same logic applies to the merge tab, using SynthesisOpenLevel and guide 56.
        var resultM = UnlockFounctionMgr.Instance.IsReadyOrUnlock(UnlockType.Merge, false);
        lockMerge.text = GameMessage.GetLang("LevelOpenAfterLevelUp", RefGeneral.GetIntValue("SynthesisOpenLevel", 0));
        lockMerge.gameObject.SetActive(!resultM);
        tabButtons[3].gameObject.SetActive(resultM);
        if (resultM && !GameGuideMgr.Instance.AlreadyGuide(56))
        {
            UIWidgetEffect.BeginEffect(this, "UI_GuideCircle", tabButtons[3].gameObject, true);
        }
        else
        {
            UIWidgetEffect.StopEffect(tabButtons[3].gameObject);
        }
    }
}
