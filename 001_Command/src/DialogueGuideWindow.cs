/*
 * Shows guide steps and storyline conversations. BeginGuide or BeginStroylineDialogue fills
 * talkList from a RefDialogue entry, chooses which of the dialogue box, background tap area and
 * forced-click area are active, can pause the game, and opens the window. While the window is
 * open, PullTalk takes one Talk at a time and types it out with a TypewriterEffect. A tap while a
 * line is typing completes that line, and a tap when the list is empty closes the window and sends
 * GuideEnd with guideID. Holding the screen for five seconds during a current guide offers to skip
 * every guide, and OnClose restores the saved game speed and frees the half-body preview.
 */
using UnityEngine;
using System.Collections.Generic;

public class DialogueGuideWindow : BaseWindowWrapper<DialogueGuideWindow>
{
    /// <summary>
    /// One line of conversation: the speaker type, the card used by Other speakers, the language
    /// key of the text, and an optional UI prefab path shown next to it.
    /// </summary>
    public class Talk
    {
        public DialogueType type;
        public int card;
        public string content;
        public string prefab;

        /// <summary>
        /// The second argument is stored in card; DilogueData passes 0 when the row has no card
        /// entry for this line.
        /// </summary>
        public Talk(DialogueType _type, int _model, string _content, string _prefab)
        {
            type = _type;
            card = _model;
            content = _content;
            prefab = _prefab;
        }
    }

    private UIEventTrigger bgEvent;//对话点击区域
    private GameObject clickArea;//点击事件区域（原游戏设计的一些玩法怎么指引，战斗弃牌指引等，需要玩家点击指定区域）
    private GameObject dialogue;
    private UILabelEx dialgueLabel;
    private UILabelEx dialgueName;
    private TypewriterEffect writer;
    private ModelPreview halfPreview;
    private UITexture avatar;

    private int guideID;
    private Talk currentTalk;
    /// <summary>
    /// Lines still to show, in order. PullTalk always takes index 0, so an empty list means the
    /// conversation has ended.
    /// </summary>
    private List<Talk> talkList = new List<Talk>();

    private Transform tipParent;
    /// <summary>
    /// Instance of the current Talk's prefab under tipParent; PullTalk destroys it before it shows
    /// the next line or closes.
    /// </summary>
    private GameObject otherTip;

    private bool isPress;
    private float surplusTime = 5;//遮蔽对话连续点击界面5秒，弹出是否跳过指引窗口
    /// <summary>
    /// Time.timeScale saved before a pause. OnClose applies it whether or not this opening paused
    /// the game, so it holds the value from the latest pause, or 1 if there has been none.
    /// </summary>
    private float preGameSpeed = 1;

    protected override void OnInitCfg()
    {
        base.OnInitCfg();
        recordOpen = false;
    }

    protected override void OnInitUIControlLogic()
    {
        base.OnInitUIControlLogic();

        dialgueLabel = uiPrefab.GetChildControl<UILabelEx>("Lbl_Dialogue");
        dialgueName = uiPrefab.GetChildControl<UILabelEx>("Lbl_Dialogue/Lbl_RoleName");
        avatar = uiPrefab.GetChildControl<UITexture>("Lbl_Dialogue/Tex_HalfTexture");
        // Container is the full-screen tap area. AddMissingComponent reuses a trigger that is
        // already there instead of adding a second one.
        bgEvent = uiPrefab.GetChildControl<Transform>("Container").gameObject.AddMissingComponent<UIEventTrigger>();
        // Both the background and the forced-click area report press state to the skip countdown.
        UIEventListener.Get(bgEvent.gameObject).onPress = OnPressGuide;
        clickArea = uiPrefab.GetChildControl<Transform>("Container_ForceClick").gameObject;
        UIEventListener.Get(clickArea).onPress = OnPressGuide;
        dialogue = uiPrefab.GetChildControl<Transform>("Lbl_Dialogue").gameObject;
        tipParent = uiPrefab.GetChildControl<Transform>("OtherTip");

        uiWindow.openAnimTypeMask = 0;
        uiWindow.closeAnimTypeMask = 0;
        // Starts with empty labels so no old line shows before the first PullTalk.
        ClearData();
    }

    protected override void OnPreOpen()
    {
        base.OnPreOpen();
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        // CutDownPress is only hooked up while the window is open; OnClose removes it.
        EventDelegate.Add(WindowManager.Instance.onUpdate, CutDownPress);
    }

    protected override void OnPreClose()
    {
        base.OnPreClose();
    }

    protected override void OnClose()
    {
        base.OnClose();
        ClearData();
        // Restores the saved speed and frees the preview. halfPreview is set to null so the next
        // PullTalk builds a new one.
        PauseControl.ChangeGameSpeed(preGameSpeed);
        ModelPreviewManager.Instance.DestroyModelPreview(halfPreview, null, avatar);
        halfPreview = null;
        EventDelegate.Remove(WindowManager.Instance.onUpdate, CutDownPress);
    }

    //按住屏幕
    private void OnPressGuide(GameObject go, bool press)
    {
        // Every press or release resets the countdown, so only one unbroken hold counts toward the
        // five seconds.
        isPress = press;
        surplusTime = 5;
    }

    private void CutDownPress()
    {
        // Counts down unscaled RealTime, so it still runs when the game speed is 0. Nothing counts
        // when there is no current guide, for example during a storyline conversation. When time
        // runs out, a prompt offers FinishAllGuide, and isPress is cleared so the prompt opens
        // once per hold.
        if (surplusTime > 0 && isPress)
        {
            if (Singleton<GameGuideMgr>.Instance.CurGuide == null)
            {
                return;
            }
            surplusTime -= RealTime.deltaTime;
            if (surplusTime <= 0)
            {
                BaseWindowWrapper<SystemPromptWindow>.instance.OpenAndShowTooltip(GameMessage.GetLang("IgonreAllGuide"), Singleton<GameGuideMgr>.Instance.FinishAllGuide, UnityEngineExtends.DoNothing);
                isPress = false;
            }
        }
    }

    private void PullTalk()
    {
        // While a line is still typing, a tap only completes it. FinishTalk then clears writer so
        // that the next tap moves on.
        if (writer != null)
        {
            writer.Finish();
            return;
        }

        if (otherTip != null)
        {
            UnityEngineExtends.Destroy(otherTip);
            otherTip = null;
        }

        // With no lines left, the window closes and GuideEnd is sent, which reaches the handler
        // BeginGuide registered on the guided object's component.
        if (talkList.Count == 0)
        {
            DoClose();
            WinMsg.SendMsg(WinMsgType.GuideEnd, guideID);
            return;
        }

        currentTalk = talkList[0];
        talkList.RemoveAt(0);

        // Chooses the name colour and speaker card by type. Leader uses the first card of the
        // normal team's recorded battle, and Self uses the player name with no card and so no
        // portrait. Other uses the Talk's card, and Reserve uses the first reserved card or the
        // fallback. None stays white with no name.
        RefCard harvester = null;
        string roleName = string.Empty;
        string roleColor = "[FFFFFF]";
        switch (currentTalk.type)
        {
            case DialogueType.None:
                break;

            case DialogueType.Leader:
                roleColor = RefGeneral.GetStringValue("LeaderTalkColor", "[FFFFFF]");
                harvester = Singleton<CardTeamMgr>.Instance.normalTeam.recordBattle[0].cardData;
                break;

            case DialogueType.Self:
                roleColor = RefGeneral.GetStringValue("PlayerTalkColor", "[FFFFFF]");
                roleName = Singleton<PlayerInforMgr>.Instance.playerInfo.name;
                break;

            case DialogueType.Other:
                roleColor = RefGeneral.GetStringValue("OtherTalkColor", "[FFFFFF]");
                harvester = RefCard.GetCardData(currentTalk.card);
                break;

            case DialogueType.Reserve:
                roleColor = RefGeneral.GetStringValue("ReserveTalkColor", "[FFFFFF]");
                int card = Singleton<GameGuideMgr>.Instance.ReserveCard.Count > 0 ? Singleton<GameGuideMgr>.Instance.ReserveCard[0] : 5000;//5000 默认留给指引的炸弹哥
                harvester = RefCard.GetCardData(card);
                break;
        }

        // The preview is kept when the next speaker has the same model and destroyed otherwise.
        // For example, preview Id 12 with next model 12 keeps it, while a next model of 0 (Self or
        // None) removes it and shows no portrait.
        int previewID = halfPreview != null ? halfPreview.Id : 0;
        int modelID = harvester != null ? RefModel.GetModel(harvester.ModelID).ID : 0;

        if (previewID != 0 && previewID != modelID)
        {
            ModelPreviewManager.Instance.DestroyModelPreview(halfPreview, null, avatar);
            halfPreview = null;
        }

        if (harvester != null)
        {
            // A card speaker's name replaces the player name and is passed with the content key to
            // GetLang below.
            roleName = harvester.GetName();
            if (halfPreview == null)
            {
                halfPreview = ModelPreviewManager.Instance.CreateModelPreview(harvester, avatar);
            }
        }

        if (!string.IsNullOrEmpty(currentTalk.prefab))
        {
            // The path is stored without its extension. If the asset is missing or there is no
            // tipParent, no tip is shown.
            GameObject prefab = Singleton<LocalAssetMgr>.Instance.Load_UIAsset<GameObject>(currentTalk.prefab + ".prefab");
            if (prefab != null && tipParent != null)
            {
                otherTip = NGUITools.AddChild(tipParent.gameObject, prefab);
            }
        }

        // The text is set first, then the writer reveals it at 25 characters per second.
        // keepFullDimensions keeps the label at full size while it types.
        dialgueLabel.text = GameMessage.GetLang(currentTalk.content, roleName);
        dialgueName.text = roleName.FormatColorString(roleColor);
        writer = dialgueLabel.AddMissingComponent<TypewriterEffect>();
        writer.charsPerSecond = 25;
        writer.keepFullDimensions = true;
        // Set replaces any earlier handlers, so each line has a single finish handler and
        // background taps always go to PullTalk.
        EventDelegate.Set(writer.onFinished, FinishTalk);
        EventDelegate.Set(bgEvent.onClick, PullTalk);
    }

    /// <summary>
    /// Runs when the writer reports completion. Clearing writer is what lets the next PullTalk
    /// advance instead of completing the line.
    /// </summary>
    private void FinishTalk()
    {
        UnityEngineExtends.Destroy(writer);
        writer = null;
    }

    //非对话类指引点击完毕直接执行该事件
    private void FinishClick()
    {
        if (writer != null)
        {
            writer.Finish();
            UnityEngineExtends.Destroy(writer);
            writer = null;
        }

        DoClose();
        WinMsg.SendMsg(WinMsgType.GuideEnd, guideID);
    }

    /// <summary>
    /// Rebuilds talkList from a RefDialogue row. An unknown ID or an empty DialogueList returns
    /// before the Clear and leaves talkList as it was. The card, type and prefab lists may be
    /// shorter than DialogueList, and missing entries fall back to card 0, Leader and no prefab.
    /// For example, 3 lines with DialogueType [Self] give Self, Leader, Leader.
    /// </summary>
    private void DilogueData(int _dialogueID)
    {
        RefDialogue dialogue = RefDialogue.GetDialogue(_dialogueID);
        if (dialogue == null || dialogue.DialogueList.Count == 0)
        {
            return;
        }

        talkList.Clear();

        for (int i = 0, imax = dialogue.DialogueList.Count; i < imax; i++)
        {
            // If building one line throws, the dialogue ID is logged and only that line is
            // skipped.
            try
            {
                int card = dialogue.DialogueCard.Count > i ? dialogue.DialogueCard[i] : 0;
                DialogueType type = dialogue.DialogueType.Count > i ? dialogue.DialogueType[i] : DialogueType.Leader;
                string prefab = dialogue.OtherTips.Count > i ? dialogue.OtherTips[i] : string.Empty;
                Talk talk = new Talk(type, card, dialogue.DialogueList[i], prefab);

                talkList.Add(talk);
            }
            catch
            {
                UnityEngine.Debug.LogError("对话ID:" + _dialogueID + "内容填写不完整");
            }
        }
    }

    private void ClearData()
    {
        dialgueLabel.text = dialgueName.text = string.Empty;
    }

    public void BeginGuide(GameGuideMgr.GuideData _guide)
    {
        // Sets up one guide step from its GuideType flags. Focus or Widget guides add a
        // DialogueGuideComponent to the guided object and listen for GuideEnd. When Click is also
        // set, the circle effect plays and one click on that object calls FinishClick.
        List<GuideType> guideType = _guide.guide.GuideType;
        int dialogueID = _guide.guide.DialogueID;
        guideID = _guide.guide.ID;

        DialogueGuideComponent missComponent = null;

        if (guideType.Contains(GuideType.Focus) || guideType.Contains(GuideType.Widget))
        {
            GameObject guideObj = _guide.guideObj as GameObject;
            missComponent = guideObj.AddMissingComponent<DialogueGuideComponent>();
            WinMsg.RegisterMsg(WinMsgType.GuideEnd, missComponent.OnGuideEnd);
            if (guideType.Contains(GuideType.Click))
            {
                UINormalEffect.BeginEffect(this, "UI_GuideCircle", guideObj);
                missComponent.guideID = guideID;
                // The final true makes the handler one-shot.
                EventDelegate.Add(missComponent.onClick, FinishClick, true);
            }
        }
        if (guideType.Contains(GuideType.Dialogue))
        {
            DilogueData(dialogueID);
            // A Dialogue guide with no lines ends at once and never opens the window.
            if (talkList.Count == 0)
            {
                WinMsg.SendMsg(WinMsgType.GuideEnd, guideID);
                return;
            }
            // PullTalk runs once when the window has opened and shows the first line. Without
            // Dialogue, a background tap calls PullTalk, which closes the window and ends the
            // guide when no lines are queued.
            EventDelegate.Add(OnOpenCallBack, PullTalk, true);
        }
        else
        {
            EventDelegate.Set(bgEvent.onClick, PullTalk);
        }

        //暂停游戏
        if (_guide.guide.PauseGame)
        {
            preGameSpeed = Time.timeScale;
            PauseControl.ChangeGameSpeed(0);
        }

        dialogue.SetActive(guideType.Contains(GuideType.Dialogue));
        // Click guides hide the background so that only the guided object takes taps.
        bgEvent.gameObject.SetActive(!guideType.Contains(GuideType.Click));//非点击窗口，指定区域类指引都不能点
        clickArea.SetActive(guideType.Contains(GuideType.Widget) || guideType.Contains(GuideType.Focus));
        DoOpen();

        // The guided object gets its own panel drawn 5 above this window's Depth, so it renders
        // over the window.
        if (missComponent != null)
        {
            missComponent.panel = missComponent.AddMissingComponent<UIPanel>();
            missComponent.panel.sortingOrder = missComponent.panel.depth = Depth + 5;
            missComponent.ForceRebuildPanel();
        }
    }

    //剧情好多地方都用到对话，对话窗口不放到最上层不美观
    public void BeginStroylineDialogue(RefStorylineData _data, EventDelegate.Callback _call)
    {
        // Always shows a plain dialogue with background taps and no forced-click area. With no
        // lines, _call runs at once instead of opening the window. Otherwise _call is added
        // one-shot to OnCloseCallBack and runs when the window closes after the last line.
        DilogueData(_data.DialogueID);
        if (talkList.Count == 0)
        {
            if (_call != null)
            {
                _call();
            }
            return;
        }

        if (_data.PauseGame)
        {
            preGameSpeed = Time.timeScale;
            PauseControl.ChangeGameSpeed(0);
        }

        EventDelegate.Add(OnOpenCallBack, PullTalk, true);
        EventDelegate.Add(OnCloseCallBack, _call, true);
        dialogue.SetActive(true);
        bgEvent.gameObject.SetActive(true);
        clickArea.SetActive(false);
        DoOpen();
    }
}
