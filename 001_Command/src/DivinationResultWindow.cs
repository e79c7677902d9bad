/*
 * Shows the cards returned by a draw and lets the player confirm or draw again. When the server's
 * draw reply succeeds, PlayEffect clears earlier cards and plays an intro movie, then EffectEnd
 * calls OnGetCards. OnGetCards reveals one card per call and is called again from tween or effect
 * callbacks until every entry in LotteryMgr.drawCardResult has a view, then shows the buttons. The
 * cardResult list is the shared cursor for this loop: its count is the index of the next card to
 * reveal. A rare card in a multi-card draw pauses the loop in a separate rare panel, and
 * CloseRareView resumes it.
 */
using System.Collections;
using System.Collections.Generic;
using core.ProtoEnum;
using RenreVio;
using UnityEngine;
public class DivinationResultWindow : BaseWindowWrapper<DivinationResultWindow>
{
    private UIPanel rarePanel;

    private UIEventTrigger buttonReturn;

    /// <summary>
    /// Deadline in RealTime.time for the rare panel; CutDownTime closes the panel once the clock
    /// passes it.
    /// </summary>
    private float viewRareTime;

    /// <summary>
    /// Set when a rare card is revealed and read when the last card is shown, to decide whether to
    /// start the enFaceBook share coroutine.
    /// </summary>
    private bool isRareCard = false;

    private GameObject extraTipsOne;

    private GameObject extraTipsTen;

    private GameObject rebateTips;

    /// <summary>
    /// Card views revealed so far, in draw order; its count is the index of the next card in
    /// drawCardResult, so it must be emptied before each new draw.
    /// </summary>
    private List<ViewGroup> cardResult = new List<ViewGroup>();

    private UIButton buttonConfirm;

    private UIButton buttonAgain;

    private UILabelEx againSpend;

    private UISprite costIcon;

    private Transform cardsGrid;

    private UIPanel cardsPanel;

    /// <summary>
    /// Seconds a rare card stays fully transparent before its fade-in starts.
    /// </summary>
    private float effectTime = 0.8f;

    /// <summary>
    /// Scale of cards in a multi-card draw; it also sets the grid cell size and the model preview
    /// modifier.
    /// </summary>
    private float tenScale = 0.5f;

    private float cellWidth;

    private float cellHeight;

    private int maxPerLine;

    /// <summary>
    /// Grid origin: x shifts the columns left by two cells, y is the height of the top row.
    /// </summary>
    private Vector2 offset;

    private ViewGroup cardView;

    protected override void OnInitUIControlLogic()
    {
        base.OnInitUIControlLogic();
        this.rarePanel = this.uiPrefab.GetChildControl<UIPanel>("Panel_Rare");
        this.buttonReturn = NGUITools.AddMissingComponent<UIEventTrigger>(this.uiPrefab.GetChildControl<Transform>("Panel_Rare/Btn_Confirm"));
        EventDelegate.Set(this.buttonReturn.onClick, new EventDelegate.Callback(this.CloseRareView));
        this.cardsGrid = this.uiPrefab.GetChildControl<Transform>("Panel_Cards/Cards_Grid");
        this.cardsPanel = this.uiPrefab.GetChildControl<UIPanel>("Panel_Cards");
        this.rarePanel.gameObject.SetActive(false);
        this.extraTipsOne = this.uiPrefab.GetChildControl<Transform>("Panel_Cards/Spt_TipsOne").gameObject;
        this.extraTipsTen = this.uiPrefab.GetChildControl<Transform>("Panel_Cards/Spt_TipsTen").gameObject;
        this.buttonConfirm = this.uiPrefab.GetChildControl<UIButton>("Panel_Cards/Btn_Confirm");
        this.buttonAgain = this.uiPrefab.GetChildControl<UIButton>("Panel_Cards/Btn_Again");
        this.againSpend = this.uiPrefab.GetChildControl<UILabelEx>("Panel_Cards/Btn_Again/Lbl_SpendOne");
        this.costIcon = this.uiPrefab.GetChildControl<UISprite>("Panel_Cards/Btn_Again/Lbl_SpendOne/Spt_Gold");
        EventDelegate.Set(this.buttonConfirm.onClick, new EventDelegate.Callback(this.Confirm));
        EventDelegate.Set(this.buttonAgain.onClick, new EventDelegate.Callback(this.OnceAgain));
        this.rebateTips = this.uiPrefab.GetChildControl<Transform>("Panel_Cards/Container_DisCount").gameObject;
        this.subUIPanels.Add(this.cardsPanel);
        this.subUIPanels.Add(this.rarePanel);
        UIWidget component = Singleton<CommonControlMgr>.Instance.ViewCard.GetComponent<UIWidget>();
        // Cell size is the card prefab size at tenScale, so cards in the grid sit edge to edge.
        this.cellWidth = component.width * this.tenScale;
        this.cellHeight = component.height * this.tenScale;
        this.maxPerLine = 5;
        // With five columns, shifting left by two cells puts column 2 at x = 0. For example, a 200
        // by 280 card gives cells of 100 by 140 and an offset of (200, 700).
        this.offset = new Vector2(2f * this.cellWidth, 700f);
    }

    protected override void OnPreOpen()
    {
        base.OnPreOpen();
        // The handler is removed in OnPreClose, so server draw replies only reach this window
        // while it is open.
        Singleton<ProtolHandler>.Instance.RegisterHandler(3, 34, new ProtolHandler.NetMessageHandler(this.OnGetDrawCardResult), false);
        WinMsg.RegisterMsg(WinMsgType.UpdateUniformItem, new BroadcastCallBack(this.OnUpdateItem));
        EventDelegate.Add(Launch.OnClickReturn, new EventDelegate.Callback(this.OnEscape));
        // Fills in the cost of a repeat draw at once instead of waiting for the first item update.
        this.OnUpdateItem(null);
    }

    protected override void OnOpen()
    {
        base.OnOpen();
    }

    protected override void OnPreClose()
    {
        base.OnPreClose();
        Singleton<ProtolHandler>.Instance.UnregisterHandler(3, 34, new ProtolHandler.NetMessageHandler(this.OnGetDrawCardResult));
        WinMsg.UnregisterMsg(WinMsgType.UpdateUniformItem, new BroadcastCallBack(this.OnUpdateItem));
        EventDelegate.Remove(Launch.OnClickReturn, new EventDelegate.Callback(this.OnEscape));
    }

    protected override void OnClose()
    {
        base.OnClose();
        // Clears the screen shading that a rare effect may have left on if the window closed
        // partway through.
        UIEffectControl.Instance.ShadeNGUI(false);
    }

    private void OnEscape()
    {
        // The confirm button is only active once every card is revealed, so the back key does
        // nothing while cards are still animating.
        if (this.buttonConfirm.gameObject.activeSelf)
        {
            base.OnReturn();
        }
    }

    /// <summary>
    /// Works out the cost of repeating the current draw. drawType picks the table: 0 normal, 1
    /// rare, 3 magic, 4 activity. The once flag picks the single or ten-draw cost.
    /// </summary>
    private void OnUpdateItem(params object[] _objs)
    {
        RefRandomCard refRandomCard = null;
        int drawType = Singleton<LotteryMgr>.Instance.drawType;
        if (drawType != 0)
        {
            if (drawType != 1)
            {
                if (drawType != 3)
                {
                    if (drawType == 4)
                    {
                        refRandomCard = Singleton<LotteryMgr>.Instance.activityRandom;
                    }
                }
                else
                {
                    refRandomCard = Singleton<LotteryMgr>.Instance.magicRandom;
                }
            }
            else
            {
                refRandomCard = Singleton<LotteryMgr>.Instance.rareRandom;
            }
        }
        else
        {
            refRandomCard = Singleton<LotteryMgr>.Instance.normalRandom;
        }
        int num = (!Singleton<LotteryMgr>.Instance.once) ? refRandomCard.TenCost : refRandomCard.OneCost;
        if (Singleton<LotteryMgr>.Instance.drawType == 1 && Singleton<ActivityMgr>.Instance.GetIconShowType(ActivityType.YYBDrawCard) != IconShowType.HIDE)
        {
            // The rebate is a percentage, and the cast truncates the result. For example, a
            // discount of 80 on a cost of 300 gives 240, and on 301 gives 240.8, shown as 240.
            num = (int)(Singleton<ActivityMgr>.Instance.divinationRebate.discount / 100f * (float)num);
        }
        int costItemID = refRandomCard.CostItemID;
        RefUniformItem @ref = RefUniformItem.GetRef(costItemID);
        if (@ref.ItemType == PrizeType.Crystal)
        {
            RefIcon.SetSprite(this.costIcon, "Crystal");
        }
        else
        {
            RefIcon.SetSprite(this.costIcon, "CommonSummonSpell2");
        }
        this.againSpend.text = num.ToString();
        // The price is red when ItemMgr.CheckItemCount fails for this amount of the cost item, and
        // yellow when it passes.
        this.againSpend.color = ((!ItemMgr.CheckItemCount(@ref.ItemType, num, @ref.ItemID, false)) ? Color.red : Color.yellow);
    }

    public void OnGetCards()
    {
        // The rare panel sits five depth steps above the cards panel, so a rare card overlays the
        // grid.
        UIPanel obj = this.cardsPanel;
        int num = this.Depth + 5;
        this.cardsPanel.sortingOrder = num;
        obj.depth = num;
        UIPanel uIPanel = this.rarePanel;
        num = this.Depth + 10;
        this.rarePanel.sortingOrder = num;
        uIPanel.depth = num;
        // Buttons stay hidden while cards are animating; CheckButtonState(true) below shows them
        // again when the count matches.
        this.CheckButtonState(false);
        // All cards are revealed once the number of views equals the number of drawn cards. For a
        // single draw, this branch runs on the second call, after the one card's tween ends.
        if (this.cardResult.Count == Singleton<LotteryMgr>.Instance.drawCardResult.Count)
        {
            this.CheckButtonState(true);
            if (Singleton<VersionMgr>.Instance.enFaceBook && this.isRareCard)
            {
                CoDelegator.Coroutine(this.EnFaceBookShare());
                this.isRareCard = false;
            }
            WinMsg.SendMsg(WinMsgType.FocusButton, this.buttonConfirm.gameObject);
        }
        else
        {
            // The card index is the number of views made so far; drawCount gives the stack number
            // shown on the same card.
            CardInfo cardInfo = Singleton<LotteryMgr>.Instance.drawCardResult[this.cardResult.Count];
            int cardCount = Singleton<LotteryMgr>.Instance.drawCount[this.cardResult.Count];
            ViewGroup tempView = null;
            if (cardInfo.isChipData)
            {
                tempView = new ViewCardchipGroup();
            }
            else
            {
                tempView = new ViewCardGroup();
            }
            GameObject go = (!cardInfo.isChipData) ? Singleton<CommonControlMgr>.Instance.ViewCard : Singleton<CommonControlMgr>.Instance.ViewCardchip;
            GameObject gameObject = NGUITools.AddChild(this.cardsGrid.gameObject, go);
            // The card starts at zero scale so the scale tweens grow it into view. The rare
            // single-card path instead sets the scale directly and fades the card in.
            gameObject.transform.localScale = Vector3.zero;
            tempView.InitGroup(gameObject);
            int starLevel = cardInfo.cardData.StarLevel[1];
            UITweener tweenPosition;
            if (Singleton<LotteryMgr>.Instance.once)
            {
                gameObject.transform.parent = this.cardsPanel.transform;
                gameObject.transform.localPosition = Vector3.zero;
                SoundManager.instance.PlaySound("ui_card_appear", 0f);
                // A single rare or legend card goes through a delayed fade-in and RareEffect, and
                // that effect's finish calls OnGetCards. Chip cards and card ID 1041 take the
                // plain spin path.
                if (starLevel >= GeneralDefine.GetRareLegendCardViewLevel() && !cardInfo.isChipData && cardInfo.cardData.ID != 1041)
                {
                    this.isRareCard = true;
                    gameObject.transform.localScale = Vector3.one * 1.2f;
                    UINormalEffect.BeginEffect(this, "movie_Divine_2", this.cardsPanel.gameObject, 0f, 10000f, false);
                    gameObject.GetComponent<UIWidget>().alpha = 0f;
                    tweenPosition = TweenAlpha.Begin(gameObject, 0.5f, 1f);
                    tweenPosition.delay = this.effectTime;
                    // "UI_RareEffect" is used only when the star level equals the threshold;
                    // anything above it gets "UI_LegendEffect".
                    string effect = (starLevel != GeneralDefine.GetRareLegendCardViewLevel()) ? "UI_LegendEffect" : "UI_RareEffect";
                    UIEffectControl.Instance.ShadeNGUI(true);
                    EventDelegate.Add(tweenPosition.onFinished, delegate
                    {
                        this.RareEffect(effect, new EventDelegate.Callback(this.OnGetCards));
                    }, true);
                }
                else
                {
                    TweenEuler.Begin(gameObject, 0.25f, new Vector3(0f, 0f, -360f));
                    TweenScale.Begin(gameObject, 0.45f, Vector3.one * 1.2f);
                    tweenPosition = TweenPosition.Begin(gameObject, 0.45f, Vector3.zero);
                    // The trailing true makes the callback one-shot, so each tween advances the
                    // loop only once.
                    EventDelegate.Add(tweenPosition.onFinished, new EventDelegate.Callback(this.OnGetCards), true);
                }
            }
            else
            {
                gameObject.transform.parent = this.cardsGrid;
                int columnIndex = this.cardResult.Count % this.maxPerLine;
                int rowIndex = this.cardResult.Count / this.maxPerLine;
                // Grid position from the card index. For example, index 7 with five per line is
                // column 2, row 1, so with 100 by 140 cells and offset (200, 700) it lands at (0,
                // 560).
                Vector3 vector = new Vector3((float)columnIndex * this.cellWidth - this.offset.x, this.offset.y - (float)rowIndex * this.cellHeight, 0f);
                TweenEuler.Begin(gameObject, 0.25f, new Vector3(0f, 0f, -360f));
                TweenScale.Begin(gameObject, 0.3f, Vector3.one * this.tenScale);
                tweenPosition = TweenPosition.Begin(gameObject, 0.45f, vector);
                // A rare card in the grid does not chain OnGetCards on its tween. The loop waits
                // in the rare panel until CloseRareView calls OnGetCards.
                if (starLevel >= GeneralDefine.GetRareLegendCardViewLevel() && !cardInfo.isChipData)
                {
                    this.isRareCard = true;
                    this.OpenGetRareCard(cardInfo);
                }
                else
                {
                    EventDelegate.Add(tweenPosition.onFinished, new EventDelegate.Callback(this.OnGetCards), true);
                }
                if (starLevel >= GeneralDefine.GetRareLegendCardViewLevel() && !cardInfo.isChipData)
                {
                    UIWidgetEffect.BeginEffect(this, "UI_CardViewEffect_1", tempView.parent, false);
                }
            }
            if (Singleton<LotteryMgr>.Instance.once)
            {
                ModelPreviewManager.Instance.SetPreviewModifier(1f);
            }
            else
            {
                ModelPreviewManager.Instance.SetPreviewModifier(this.tenScale);
            }
            // Added after the branches because every branch assigns tweenPosition; the card's
            // avatar animation plays when its movement or fade ends.
            EventDelegate.Add(tweenPosition.onFinished, delegate
            {
                this.ChangeAnimation(tempView, Singleton<LotteryMgr>.Instance.once);
            }, true);
            tempView.SetCardGroupValue(cardInfo, this);
            tempView.SetNumber(cardCount);
            // The view is added now, before any tween callback runs, so the next OnGetCards call
            // reads the next index.
            this.cardResult.Add(tempView);
        }
    }

    private IEnumerator EnFaceBookShare()
    {
        // Takes a screenshot, then yields one frame before checking for a new card and opening the
        // share reward window.
        Application.CaptureScreenshot("picture0001.png");
        yield return 0;
        if (Singleton<CardManualMgr>.Instance.isNewCard)
        {
            BaseWindowWrapper<ShareRewardWindow>.instance.DoOpen();
            // The flag is cleared so later draws only reopen the share window when there is
            // another new card.
            Singleton<CardManualMgr>.Instance.isNewCard = false;
            yield return null;
        }
        yield break;
    }

    private void CheckButtonState(bool _open)
    {
        this.buttonConfirm.gameObject.SetActive(_open);
        this.buttonAgain.gameObject.SetActive(_open);
        if (this.rebateTips != null)
        {
            // The rebate notice shows only with the buttons, and under the same drawType 1 and
            // YYBDrawCard condition as the discounted price in OnUpdateItem.
            this.rebateTips.SetActive(_open && Singleton<LotteryMgr>.Instance.drawType == 1 && Singleton<ActivityMgr>.Instance.GetIconShowType(ActivityType.YYBDrawCard) != IconShowType.HIDE);
        }
        this.extraTipsOne.SetActive(_open && Singleton<LotteryMgr>.Instance.once);
        this.extraTipsTen.SetActive(_open && !Singleton<LotteryMgr>.Instance.once);
    }

    /// <summary>
    /// Asks LotteryMgr to repeat the draw with the same drawType and count. The new cards arrive
    /// through OnGetDrawCardResult, which restarts the reveal. An unmatched drawType requests
    /// nothing.
    /// </summary>
    private void OnceAgain()
    {
        UINormalEffect.StopEffect(this.cardsPanel.gameObject);
        if (Singleton<LotteryMgr>.Instance.drawType == 0)
        {
            if (Singleton<LotteryMgr>.Instance.once)
            {
                Singleton<LotteryMgr>.Instance.GoldDrawOnce();
            }
            else
            {
                Singleton<LotteryMgr>.Instance.GoldDrawTenTimes();
            }
        }
        else if (Singleton<LotteryMgr>.Instance.drawType == 1)
        {
            if (Singleton<LotteryMgr>.Instance.once)
            {
                Singleton<LotteryMgr>.Instance.CrystalDrawOnce();
            }
            else
            {
                Singleton<LotteryMgr>.Instance.CrystalDrawTenTimes();
            }
        }
        else if (Singleton<LotteryMgr>.Instance.drawType == 3)
        {
            if (Singleton<LotteryMgr>.Instance.once)
            {
                Singleton<LotteryMgr>.Instance.MagicDrawOnce();
            }
            else
            {
                Singleton<LotteryMgr>.Instance.MagicDrawTenTimes();
            }
        }
        else if (Singleton<LotteryMgr>.Instance.drawType == 4)
        {
            if (Singleton<LotteryMgr>.Instance.once)
            {
                Singleton<LotteryMgr>.Instance.ActivityDrawOnce();
            }
            else
            {
                Singleton<LotteryMgr>.Instance.ActivityTenTimes();
            }
        }
    }

    private void Confirm()
    {
        UINormalEffect.StopEffect(this.cardsPanel.gameObject);
        // Restores the full-size preview modifier that a multi-card draw lowered to tenScale.
        ModelPreviewManager.Instance.SetPreviewModifier(1f);
        this.ClearCards();
        base.OnReturn();
    }

    private void OpenGetRareCard(CardInfo _card)
    {
        // The rare card is shown at full size in its own panel, so the preview modifier goes back
        // to 1 even during a multi-card draw.
        ModelPreviewManager.Instance.SetPreviewModifier(1f);
        GameObject gameObject = NGUITools.AddChild(this.rarePanel.gameObject, Singleton<CommonControlMgr>.Instance.ViewCard);
        gameObject.transform.localScale = Vector3.one * 1.2f;
        this.cardView = new ViewCardGroup();
        this.cardView.InitGroup(gameObject);
        this.cardView.SetCardGroupValue(_card, this);
        this.rarePanel.gameObject.SetActive(true);
        UINormalEffect.BeginEffect(this, "movie_Divine_2", this.cardsPanel.gameObject, 0f, 0f, true);
        gameObject.GetComponent<UIWidget>().alpha = 0f;
        TweenAlpha tweenAlpha = TweenAlpha.Begin(gameObject, 0.5f, 1f);
        tweenAlpha.delay = this.effectTime;
        // The rare view closes itself after six seconds unless the player closes it first.
        this.viewRareTime = RealTime.time + 6f;
        EventDelegate.Add(WindowManager.Instance.onUpdate, new EventDelegate.Callback(this.CutDownTime));
        EventDelegate.Add(this.cardView.groupButton.onClick, delegate
        {
            // Clicking the card moves the deadline to three seconds after the click, which can end
            // the view sooner than the first six-second limit.
            this.viewRareTime = RealTime.time + 3f;
        });
        EventDelegate.Add(tweenAlpha.onFinished, delegate
        {
            this.ChangeAnimation(this.cardView, true);
        }, true);
        string effect = (_card.cardData.StarLevel[1] != GeneralDefine.GetRareLegendCardViewLevel()) ? "UI_LegendEffect" : "UI_RareEffect";
        SoundManager.instance.PlaySound("ui_card_appear", 0f);
        UIEffectControl.Instance.ShadeNGUI(true);
        EventDelegate.Add(tweenAlpha.onFinished, delegate
        {
            // The empty callback means the effect's finish does not advance the loop; only
            // CloseRareView does.
            this.RareEffect(effect, delegate
            {
            });
        }, true);
    }

    /// <summary>
    /// Plays the rare sound and a 3.5 second effect on the rare panel. When it finishes it calls
    /// _call and then lifts the screen shading.
    /// </summary>
    private void RareEffect(string _effect, EventDelegate.Callback _call)
    {
        SoundManager.instance.PlaySound("ui_xiyoukapai", 0f);
        UINormalEffect uINormalEffect = UINormalEffect.BeginEffect(this, _effect, this.rarePanel.gameObject, 0f, 3.5f, true);
        EventDelegate.Add(uINormalEffect.OnFinished, _call);
        EventDelegate.Add(uINormalEffect.OnFinished, delegate
        {
            UIEffectControl.Instance.ShadeNGUI(false);
        });
    }

    private void ChangeAnimation(ViewGroup _card, bool _playSound)
    {
        // Card views without a model preview, such as chips, skip the animation.
        if (_card.preview != null)
        {
            _card.preview.ClickAvatar(_playSound);
        }
    }

    /// <summary>
    /// Runs every frame through WindowManager.onUpdate while the rare panel is open.
    /// </summary>
    private void CutDownTime()
    {
        if (RealTime.time >= this.viewRareTime)
        {
            this.CloseRareView();
        }
    }

    private void CloseRareView()
    {
        // The per-frame hook is removed first, so the timer cannot close the panel again after a
        // button close.
        EventDelegate.Remove(WindowManager.Instance.onUpdate, new EventDelegate.Callback(this.CutDownTime));
        this.rarePanel.gameObject.SetActive(false);
        if (this.cardView != null && this.cardView.parent != null)
        {
            this.cardView.parent.Destroy();
            // The rare view's value is reset after its object is destroyed, so ClearCards finds
            // nothing left to release.
            this.cardView.SetCardGroupValue(null, this);
        }
        UINormalEffect.StopEffect(this.cardsPanel.gameObject);
        UIWidgetEffect.StopEffect(this.rarePanel.gameObject);
        // Resumes the reveal loop at the card after the rare one.
        this.OnGetCards();
    }

    private void ClearCards()
    {
        UIEffectControl.Instance.ShadeNGUI(false);
        if (this.cardView != null && this.cardView.parent != null)
        {
            this.cardView.parent.Destroy();
            this.cardView.SetCardGroupValue(null, this);
        }
        // Each view is cleared of its card value and effect before its object is destroyed.
        for (int i = 0; i < this.cardResult.Count; i++)
        {
            this.cardResult[i].SetCardGroupValue(null, this);
            UIWidgetEffect.StopEffect(this.cardResult[i].parent);
            this.cardResult[i].parent.Destroy();
        }
        // Emptying the list resets the reveal index to zero for the next draw.
        this.cardResult.Clear();
    }

    public void PlayEffect()
    {
        // Clears the previous result first, so the reveal loop started by EffectEnd begins at
        // index 0.
        this.ClearCards();
        UIEffectControl.Instance.ShadeNGUI(true);
        // The 4.5 second intro movie runs under shading; when it finishes, EffectEnd starts the
        // reveal and the effect stops itself.
        UINormalEffect uINormalEffect = UINormalEffect.BeginEffect(this, "movie_Divine_1", this.uiPrefab, 0f, 4.5f, true);
        EventDelegate.Add(uINormalEffect.OnFinished, new EventDelegate.Callback(this.EffectEnd));
        EventDelegate.Add(uINormalEffect.OnFinished, new EventDelegate.Callback(uINormalEffect.StopEffect));
        this.CheckButtonState(false);
    }

    private void EffectEnd()
    {
        UIEffectControl.Instance.ShadeNGUI(false);
        this.OnGetCards();
    }

    private void OnGetDrawCardResult(NetworkPacket _msg)
    {
        c2g.S_DrawRandomCards.data packetData = _msg.GetPacketData<c2g.S_DrawRandomCards.data>();
        GeneralErrorResult res = packetData.res;
        // A failed result does nothing here, so earlier cards and buttons stay as they were.
        if (res == GeneralErrorResult.GENERAL_SUCCESS)
        {
            UIPanel uIPanel = this.cardsPanel;
            // The cards panel drops to the window depth during the intro movie; OnGetCards raises
            // it again when the first card is revealed.
            int sortingOrder = this.Depth;
            this.cardsPanel.sortingOrder = sortingOrder;
            uIPanel.depth = sortingOrder;
            ModelPreviewManager.Instance.SetPreviewModifier(1f);
            UIWidgetEffect.StopEffect(this.uiPrefab);
            this.PlayEffect();
        }
    }
}
