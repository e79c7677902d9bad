/*
 * Plays a reveal for each rare card in a reward, one card at a time. OpenRareCardView queues
 * qualifying cards and opens the window only when the queue is not empty, and OnOpen shows the
 * first card. Each card goes away when its timer runs out or the confirm button is pressed, and
 * the next card is then shown. The window closes itself once the queue is empty.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class RareCardViewWindow : BaseWindowWrapper<RareCardViewWindow>
{
    UIEventTrigger rareConfirm;
    List<CardInfo> rareCards = new List<CardInfo>();
    /// <summary>
    /// The card's fade-in waits this many seconds after the reveal effect starts.
    /// </summary>
    float effectTime = 0.8f;
    ViewCardGroup cardView;
    float viewRareTime;
    CardInfo currentViewCard;
    protected override void OnInitUIControlLogic()
    {
        base.OnInitUIControlLogic();
        rareConfirm = NGUITools.AddMissingComponent<UIEventTrigger>(uiPrefab.GetChildControl<Transform>("Btn_Confirm"));
        EventDelegate.Set(rareConfirm.onClick, CloseRareView);
        subUIPanels.Add(uiPanel);
    }

    protected override void OnPreOpen()
    {
        base.OnPreOpen();
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        BeginGetRareCard();
    }

    protected override void OnPreClose()
    {
        base.OnPreClose();
    }

    protected override void OnClose()
    {
        base.OnClose();
    }
    static EventDelegate.Callback vd;
    void BeginGetRareCard()
    {
        // An empty queue closes the window, which also ends the chain that CloseRareView restarts.
        if (rareCards.Count <= 0)
        {
            DoClose();
            return;
        }

        currentViewCard = rareCards[0];
        rareCards.RemoveAt(0);        
        var cardViewItem = NGUITools.AddChild(uiPrefab, Singleton<CommonControlMgr>.Instance.ViewCard);

        cardViewItem.transform.localScale = Vector3.one * 1.2f;

        cardView = new ViewCardGroup();
        cardView.InitGroup(cardViewItem);
        cardView.SetCardGroupValue(currentViewCard, this);

        UIWidgetEffect.BeginEffect(this, "movie_Divine_2", uiPrefab);
        cardViewItem.GetComponent<UIWidget>().alpha = 0F;
        
        TweenAlpha rareTa = TweenAlpha.Begin(cardViewItem, 0.5f, 1f);
        (rareTa).delay = effectTime;
        // Each card auto-closes 6 seconds after it appears; clicking the card resets the deadline
        // to 3 seconds from that click, and CutDownTime checks it every frame.
        viewRareTime = RealTime.time + 6f;
        EventDelegate.Add(WindowManager.Instance.onUpdate, CutDownTime);
        EventDelegate.Add(cardView.groupButton.onClick, delegate () { viewRareTime = RealTime.time + 3f; });

        // Both fade-in callbacks are one-shot, so they fire only for this card's tween.
        EventDelegate.Add(rareTa.onFinished, delegate () { cardView.preview.ClickAvatar(true); }, true);

        SoundManager.instance.PlaySound("ui_card_appear");

        UIEffectControl.Instance.ShadeNGUI(true);
        EventDelegate.Add(rareTa.onFinished, RareEffect, true);
    }

    void RareEffect()
    {
        // A card exactly at the threshold star level plays the rare effect, and a higher one plays
        // the legend effect; the screen shade is lifted when the effect ends.
        var effectName = (currentViewCard.cardData.StarLevel[1] == GeneralDefine.GetRareLegendCardViewLevel()) ? "UI_RareEffect" : "UI_LegendEffect";
        SoundManager.instance.PlaySound("ui_xiyoukapai");
        UINormalEffect effect = UINormalEffect.BeginEffect(this, effectName, uiPrefab, 0f, 3.5F,true);
        EventDelegate.Add(effect.OnFinished, delegate () { UIEffectControl.Instance.ShadeNGUI(false); }, true);
    }

    void CutDownTime()
    {
        if (RealTime.time >= viewRareTime)
        {
            CloseRareView();
        }
    }

    void CloseRareView()
    {
        // The per-frame timer check is removed before the next card adds its own, so only one
        // check runs at a time.
        EventDelegate.Remove(WindowManager.Instance.onUpdate, CutDownTime);
        cardView.parent.Destroy();
        cardView.SetCardGroupValue(null, this);
        UINormalEffect.StopEffect(uiPrefab);
        UIWidgetEffect.StopEffect(uiPrefab);
        BeginGetRareCard();
    }

    public void OpenRareCardView(List<RewardStruct> rewardStructList)
    {
        rareCards.Clear();
        for (int i = 0; i < rewardStructList.Count; i++)
        {
            var reward = rewardStructList[i];
            if (reward.ItemType == PrizeType.Card)
            {
                var refCard = RefCard.GetCardData(reward.ItemID);
                if (refCard != null)
                {
                    // Cards need at least two star-level entries, and the second one at or above
                    // the threshold, to be queued.
                    if (refCard.StarLevel.Count >= 2)
                    {
                        if (refCard.StarLevel[1] >= GeneralDefine.GetRareLegendCardViewLevel())
                        {
                            CardInfo card = new CardInfo();
                            card.SetRefData(reward.ItemID,1);
                            rareCards.Add(card);
                        }
                    }
                }
            }
        }
        if (rareCards.Count <= 0)
            return;
        DoOpen();
    }
}
