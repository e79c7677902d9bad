/*
 * Main element-challenge screen with four element buttons: Earth, Water, Fire and Wind. Each
 * button shows a lock or open sprite and plays a colour effect. Before opening, the window queries
 * level info once per manager session and listens for the reply. On open and on each reply,
 * RefreshWnd locks every button and then unlocks those in the manager's element list. Clicking a
 * button routes by state to the notice window, a no-chance tip or the difficulty window. Any
 * pending reward choice opens the reward window on top.
 */
using UnityEngine;
using RenreVio;
using c2g;
using System.Collections.Generic;

public class ElementSelectWindow : BaseWindowWrapper<ElementSelectWindow>
{
    #region UI辅助类

    /// <summary>
    /// Wraps one element button. It stores the owning window and element needed for effects and
    /// clicks, and it tracks the unlock state.
    /// </summary>
    public class UIButtonGroup : UIGroup
    {
        public BaseWindow window;
        public ElementType element;
        public UISprite sptLockTag;
        public UISprite sptOpenTag;
        public bool isUnlock;
        public UIPanel panelLock;

        public override void InitGroup(GameObject _parent)
        {
            base.InitGroup(_parent);
            groupButton = NGUITools.AddMissingComponent<UIEventTrigger>(_parent);
            sptLockTag = _parent.GetChildControl<UISprite>("Spt_Lock");
            sptOpenTag = _parent.GetChildControl<UISprite>("Spt_Open");

            // The click handler is attached at init and reads element and isUnlock when clicked,
            // so SetGroupValue and SetState must run first.
            SetOnClickCall(OnSelectedElementDungeon,false);
            // The lock sprite's panel is exposed so the window can register it as a sub-panel.
            panelLock =  sptLockTag.GetComponent<UIPanel>();
        }

        public void SetGroupValue(BaseWindow _window, ElementType _element)
        {
            window = _window;
            element = _element;
        }

        /// <summary>
        /// Exactly one of the lock and open sprites is visible for a given state.
        /// </summary>
        public void SetState(bool _isUnlock)
        {
            isUnlock = _isUnlock;
            sptLockTag.gameObject.SetActive(!_isUnlock);
            sptOpenTag.gameObject.SetActive(_isUnlock);
        }

        public void PlayerEffect()
        {
            string effect = string.Empty;
            // Each of the four element types maps to its own effect. Any other type leaves the
            // effect name empty.
            switch (element)
            {
                case ElementType.Earth:
                    effect = "UI_yuansushi_green";
                    break;
                case ElementType.Water:
                    effect = "UI_yuansushi_blue";
                    break;
                case ElementType.Fire:
                    effect = "UI_yuansushi_red";
                    break;
                case ElementType.Wind:
                    effect = "UI_yuansushi_yellow";
                    break;
            }

            // The effect is attached to this button's object, and StopEffect removes it from that
            // same object.
            UINormalEffect.BeginEffect(window, effect, parent.gameObject, 0, 10000, true);
        }

        public void StopEffect()
        {
            UINormalEffect.StopEffect(parent.gameObject);
        }

        /// <summary>
        /// Checks run in order: locked buttons open the reward notice, a zero remaining count shows
        /// a tip, and otherwise the difficulty window opens.
        /// </summary>
        private void OnSelectedElementDungeon()
        {
            if(!isUnlock)
            {
                BaseWindowWrapper<ElementSelectNoticeWindow>.instance.OpenWindow(element);
                return;
            }

            int leftCount = Singleton<ElementLevelMgr>.Instance.GetLeftCount(element);
            // Only an exact zero blocks entry. Any other count opens the difficulty window.
            if (leftCount == 0)
            {
                BaseWindowWrapper<CenterTipsWindow>.instance.AddFadeTips(Color.white, new string[] { GameMessage.GetLang("TodayNoChance") });
                return;
            }

            BaseWindowWrapper<ElementSelectDiffcultWindow>.instance.OpenWindow(element);
        }        
    }

    #endregion

    /// <summary>
    /// Four entries keyed by element type, filled in OnInitUIControlLogic and read by RefreshWnd
    /// and OnClose.
    /// </summary>
    Dictionary<ElementType, UIButtonGroup> elementWards = new Dictionary<ElementType, UIButtonGroup>();

    protected override void OnInitUIControlLogic()
    {
        base.OnInitUIControlLogic();

        // 进入"地"挑战界面按钮
        GameObject obj;
        obj = uiPrefab.GetChildControl<Transform>("Elements/00/Btn_Earth").gameObject;
        UIButtonGroup uiGroup = new UIButtonGroup();
        uiGroup.InitGroup(obj);
        uiGroup.SetGroupValue(this, ElementType.Earth);
        elementWards[ElementType.Earth] = uiGroup;
        // Each button's lock panel is registered as a sub-panel of this window.
        subUIPanels.Add(uiGroup.panelLock);

        // 进入"水"挑战界面按钮
        obj = uiPrefab.GetChildControl<Transform>("Elements/01/Btn_Water").gameObject;
        uiGroup = new UIButtonGroup();
        uiGroup.InitGroup(obj);
        uiGroup.SetGroupValue(this, ElementType.Water);
        elementWards[ElementType.Water] = uiGroup;
        subUIPanels.Add(uiGroup.panelLock);

        // 进入"火"挑战界面按钮
        obj = uiPrefab.GetChildControl<Transform>("Elements/02/Btn_Fire").gameObject;
        uiGroup = new UIButtonGroup();
        uiGroup.InitGroup(obj);
        uiGroup.SetGroupValue(this, ElementType.Fire);
        elementWards[ElementType.Fire] = uiGroup;
        subUIPanels.Add(uiGroup.panelLock);

        // 进入"风"挑战界面按钮
        obj = uiPrefab.GetChildControl<Transform>("Elements/03/Btn_Wind").gameObject;
        uiGroup = new UIButtonGroup();
        uiGroup.InitGroup(obj);
        uiGroup.SetGroupValue(this, ElementType.Wind);
        elementWards[ElementType.Wind] = uiGroup;
        subUIPanels.Add(uiGroup.panelLock);
    }

    #region BaseWnd

    protected override void OnPreOpen()
    {
        base.OnPreOpen();
        // Switches the shared resource bar to this window's layout.
        BaseWindowWrapper<PlayerResourceBarWindow>.instance.SwitchWindow(ToggleWindow.ElementSelect);
        // 协议侦听
        Singleton<ProtolHandler>.Instance.RegisterHandler(5, 96, S0560_QueryElemLevelInfo);
        EventDelegate.Add(Launch.OnClickReturn, OnReturn);

        // Sends the level-info query only if the manager has not queried yet. Otherwise the cached
        // data is shown, and S0560 refreshes again when it arrives.
        if (!Singleton<ElementLevelMgr>.Instance.hasQuery)
        {
            Singleton<ElementLevelMgr>.Instance.Send_C0560_QueryElemLevelInfo();
        }
    }

    protected override void OnPreClose()
    {
        base.OnPreClose();
        Singleton<ProtolHandler>.Instance.UnregisterHandler(5, 96, S0560_QueryElemLevelInfo);
        EventDelegate.Remove(Launch.OnClickReturn, OnReturn);
    }

    protected override void OnOpen()
    {
        base.OnOpen();

        RefreshWnd();

        // A non-empty pending reward list opens the reward choice window over this one.
        if (Singleton<ElementLevelMgr>.Instance.reward2Select.Count > 0)
        {
            BaseWindowWrapper<ElementRewardWindow>.instance.OpenWindow(Singleton<ElementLevelMgr>.Instance.reward2Select);
        }
    }

    /// <summary>
    /// Resets every button to locked and stops its effect, so the next open starts from a clean
    /// state.
    /// </summary>
    protected override void OnClose()
    {
        base.OnClose();
        foreach (var group in elementWards.Values)
        {
            group.SetState(false);
            group.StopEffect();
        }
    }

    #endregion

    private void RefreshWnd()
    {
        // Every button first restarts its effect and is locked. Then only the unlocked elements
        // are opened.
        foreach (var element in elementWards.Keys)
        {
            elementWards[element].PlayerEffect();
            elementWards[element].SetState(false);
        }

        // The indexer requires each listed element to be one of the four registered types.
        foreach (var element in Singleton<ElementLevelMgr>.Instance.elements)
        {
            elementWards[element].SetState(true);
        }
    }

    private void S0560_QueryElemLevelInfo(NetworkPacket _packet)
    {
        RefreshWnd();
    }

}
