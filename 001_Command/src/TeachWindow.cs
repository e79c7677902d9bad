/*
 * Shows one tutorial step at a time over the combat screen. StartTeach resets every visual, lays
 * out the step by its command, stores the step in curTeach and opens the window. A step is either
 * a dialogue line with typewriter text and an optional model portrait, a highlighted combat
 * control that must be clicked, or a fading end background. The two click handlers read curTeach
 * and each answers only for its own command type, with a TeachClick message that carries the step
 * ID. OnOpen and OnClose register and unregister the CloseTeachWindow message, which closes the
 * window.
 */
using UnityEngine;

public class TeachWindow : BaseWindowWrapper<TeachWindow>
{
    /// <summary>
    /// Minimum seconds between lastClickTime and a point-to-click press; earlier presses are logged
    /// and dropped.
    /// </summary>
    private const float ClickWaitTime = 1.0f;
    private const string PlayerName = "player";
    private RefTeach curTeach;
    private TypewriterEffect writer;
    private UILabelEx lblPlayerName;
    private UILabelEx lblPlayerTalk;
    private UILabelEx lblBossName;
    private UILabelEx lblBossTalk;
    private UIEventTrigger bgEvent;
    private UISprite sptBg;
    private GameObject endBgGo;
    private TweenAlpha endBgTween;
    private ModelPreview preview;
    private UITexture roleLeft;
    private UITexture roleRight;

    private float lastClickTime = Time.time;

    protected override void OnOpen()
    {
        base.OnOpen();
        InitMsg();
    }

    protected override void OnClose()
    {
        base.OnClose();
        ClearMsg();
    }

    public void InitMsg()
    {
        Send.RegisterMsg(SendType.CloseTeachWindow, OnCloseTeachWindow);
    }

    public void ClearMsg()
    {
        Send.UnregisterMsg(SendType.CloseTeachWindow, OnCloseTeachWindow);
    }

    protected override void OnInitUIControlLogic()
    {
        lblPlayerName = uiPrefab.GetChildControl<UILabelEx>("Lbl_Talk/Lbl_RoleName");
        lblPlayerTalk = uiPrefab.GetChildControl<UILabelEx>("Lbl_Talk");
        lblBossName = uiPrefab.GetChildControl<UILabelEx>("Lbl_BossTalk/Lbl_BossName");
        lblBossTalk = uiPrefab.GetChildControl<UILabelEx>("Lbl_BossTalk");
        bgEvent = uiPrefab.GetChildControl<Transform>("Spt_Bg").gameObject.AddMissingComponent<UIEventTrigger>();
        sptBg = uiPrefab.GetChildControl<UISprite>("Spt_Bg");
        endBgGo = uiPrefab.GetChildControl<Transform>("Spt_EndBg").gameObject;
        endBgTween = uiPrefab.GetChildControl<TweenAlpha>("Spt_EndBg");
        endBgGo.SetActive(false);
        endBgTween.enabled = false;
        lblPlayerTalk.gameObject.SetActive(false);
        lblBossTalk.gameObject.SetActive(false);
        roleLeft = uiPrefab.GetChildControl<UITexture>("Texture_Role1");
        roleRight = uiPrefab.GetChildControl<UITexture>("Texture_Role2");
        roleRight.enabled = false;
        roleLeft.enabled = false;
    }

    private void OnTeachClick()
    {
        if(curTeach == null)
        {
            return;
        }
        if(curTeach.TeachCommand != TeachCommand.PointToClick)
        {
            return;
        }

        if(Time.time - lastClickTime < ClickWaitTime)
        {
            Debug.LogError("点击过快");
            return;
        }

        // The step ID goes out with the message, so the receiver can tell which step was answered.
        Send.SendMsg(SendType.TeachClick, curTeach.ID);
    }

    private void OnBgClick()
    {
        if(curTeach == null)
        {
            return;
        }
        if(curTeach.TeachCommand != TeachCommand.Talk)
        {
            return;
        }
        // The first click while text is still typing completes it and calls Destroy on the writer.
        // Only a click with no active writer advances the step.
        if(writer != null && writer.isActive)
        {
            writer.Finish();
            writer.Destroy();
        }
        else
        {
            Send.SendMsg(SendType.TeachClick, curTeach.ID);
        }
    }

    public void StartTeach(RefTeach refTeach)
    {
        // Every call first clears the previous step's end background, speech labels, background,
        // model preview and portraits, so layouts from two steps never mix.
        endBgGo.SetActive(false);
        endBgTween.enabled = false;
        lblPlayerTalk.gameObject.SetActive(false);
        lblBossTalk.gameObject.SetActive(false);
        sptBg.gameObject.SetActive(false);
        ModelPreviewManager.Instance.DestroyModelPreview(preview);
        preview = null;
        roleLeft.mainTexture = roleRight.mainTexture = null;
        roleLeft.gameObject.SetActive(false);
        roleRight.gameObject.SetActive(false);
        switch (refTeach.TeachCommand)
        {
            case TeachCommand.Talk:
                sptBg.gameObject.SetActive(true);
                // {0} and {1} in the step text are filled with the selected name and the created
                // player name.
                var param = string.Format(refTeach.GetCommandParam(), TeachMgr.Instance.selectName, PlayerInforMgr.Instance.creatName);                    
                // The full-width colon is preferred; the ASCII colon is used only when no
                // full-width one exists.
                char splitChar = '：';
                if(!param.Contains('：'.ToString()))
                {
                    if(param.Contains(':'.ToString()))
                    {
                        splitChar = ':';
                    }
                    else
                    {
                        Debug.LogError("TechWindow no contain ':' ");
                    }
                }
                else
                {
                    splitChar = '：';
                }
                
                // Text before the colon becomes the speaker name, and the next segment is split on
                // ';' into lines. For example, "Guide：Hi;Tap here" gives the name "Guide" and two
                // lines, "Hi" and "Tap here".
                var talks = param.Split(splitChar);
                var talks2 = talks[1].Split(';');
                param = string.Join("\r\n", talks2);
                lblPlayerName.text = talks[0];
                lblBossName.text = talks[0];
                lblPlayerTalk.text = param;
                lblBossTalk.text = param;
                UITexture uiTexture = null;
                UILabelEx label = null;
                RefCard refCard = null;
                // The dialogue type picks the side and the card. Leader shows the selected card on
                // the left, Reserve shows TalkCard on the left and Other shows it on the right
                // with the boss label. Self and any other type use the player label with no model.
                switch (refTeach.DialogueType)
                {
                    case DialogueType.Leader:
                        uiTexture = roleLeft;
                        refCard = RefCard.GetCardData(TeachMgr.Instance.selectCard);
                        label = lblPlayerTalk;
                        break;
                    case DialogueType.Reserve:
                        uiTexture = roleLeft;
                        refCard = RefCard.GetCardData(refTeach.TalkCard);
                        label = lblPlayerTalk;
                        break;
                    case DialogueType.Other:
                        uiTexture = roleRight;
                        refCard = RefCard.GetCardData(refTeach.TalkCard);
                        label = lblBossTalk;
                        break;
                    case DialogueType.Self:
                        label = lblPlayerTalk;
                        break;
                    default:
                        label = lblPlayerTalk;
                        break;
                }
                label.gameObject.SetActive(true);
                // AddMissingComponent reuses a writer that is already on the label; it types at 25
                // characters per second.
                writer = label.gameObject.AddMissingComponent<TypewriterEffect>();
                writer.charsPerSecond = 25;
                writer.keepFullDimensions = true;
                EventDelegate.Set(bgEvent.onClick, OnBgClick);
                // A preview is made only when both a portrait texture and a card were chosen; its
                // stand point is scaled down to 80 percent.
                if(uiTexture != null && refCard != null)
                {
                    preview = ModelPreviewManager.Instance.CreateModelPreview(refCard, uiTexture);
                    preview.standPoint.transform.localScale *= 0.8f;
                }
                break;
            case TeachCommand.PointToClick:
                sptBg.gameObject.SetActive(true);
                // The parameter is the index of the combat control to highlight: 0 is firstClick,
                // 1 is auto combat (after ShowAutoBattle is sent), and 2 to 4 are skill views 1 to
                // 3.
                var index = int.Parse(refTeach.GetCommandParam());
                GameObject testObj = null; 
                switch (index)
                {
                    case 0:
                        testObj = CombatWindow.instance.firstClick;
                        OpenTeach(CombatWindow.instance.firstClick, OnTeachClick);
                        break;
                    case 1:
                        Send.SendMsg(SendType.ShowAutoBattle);
                        testObj = CombatWindow.instance.autoCombat.gameObject;
                        OpenTeach(CombatWindow.instance.autoCombat.gameObject, OnTeachClick);
                        break;
                    case 2:
                        testObj = CombatWindow.instance.skillView[1].parent;
                        OpenTeach(CombatWindow.instance.skillView[1].parent, OnTeachClick);
                        break;
                    case 3:
                        testObj = CombatWindow.instance.skillView[2].parent;
                        OpenTeach(CombatWindow.instance.skillView[2].parent, OnTeachClick);
                        break;
                    case 4:
                        testObj = CombatWindow.instance.skillView[3].parent;
                        OpenTeach(CombatWindow.instance.skillView[3].parent, OnTeachClick);
                        break;
                }
                // The guide circle effect is placed on the same target control.
                UINormalEffect.BeginEffect(this, "UI_GuideCircle", testObj, 0f, 0f, true);
                break;
            case TeachCommand.EndTeach:
                endBgGo.SetActive(true);
                endBgTween.enabled = true;
                endBgTween.ResetToBeginning();
                break;
        }
        // curTeach is set only after the layout, and the click handlers then check against this
        // new step.
        curTeach = refTeach;
        DoOpen();
    }

    private void OnCloseTeachWindow(object[] _objs)
    {
        DoClose();
    }

    public void OpenTeach(GameObject _object, EventDelegate.Callback _callback)
    {
        DialogueGuideComponent _tg = NGUITools.AddMissingComponent<DialogueGuideComponent>(_object);
        _tg.panel = NGUITools.AddMissingComponent<UIPanel>(_object);
        // The target gets its own panel, sorted five depth steps above this window.
        _tg.panel.sortingOrder = _tg.panel.depth = Depth + 5;
        _tg.ForceRebuildPanel();
        // Both delegates are one-shot and run in the order added: first the guide component's
        // FinishGuideClick, then the caller's callback.
        EventDelegate.Add(_tg.onClick, _tg.FinishGuideClick, true);
        EventDelegate.Add(_tg.onClick, _callback, true);
    }
}
