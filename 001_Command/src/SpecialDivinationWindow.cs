/*
 * Runs the special divination draw screen. Init binds four card views, the once and ten-times draw
 * buttons wired straight to the lottery manager, and the price and luck labels. While open, the
 * window listens for draw-info and draw-result replies and item updates. OnOpen sets the prices
 * and luck value and fills the cards, lowering the model preview modifier. OnClose restores the
 * modifier to 1 and clears the cards. A successful draw opens the result window, and an info reply
 * that reports the special event closed prompts a return.
 */
using UnityEngine;
using RenreVio;
using core;
using c2g;

public class SpecialDivinationWindow : BaseWindowWrapper<SpecialDivinationWindow>
{
    private UIButton drawOnce;
    private UIButton drawTen;
    private UILabelEx oncePrice;
    private UILabelEx tenPrice;
    private UILabelEx luckValue;
    /// <summary>
    /// Four card slots bound to Table/CardView_1 to CardView_4.
    /// </summary>
    private ViewCardGroup[] luckCards = new ViewCardGroup[4];


    protected override void OnInitUIControlLogic()
    {
        base.OnInitUIControlLogic();
        for (int i = 0; i < luckCards.Length; i++)
        {
            // Card groups are created only once and are re-bound to their objects on later inits.
            if (luckCards[i] == null)
            {
                luckCards[i] = new ViewCardGroup();
            }
            string path = string.Format("Table/CardView_{0}", i + 1);
            luckCards[i].InitGroup(uiPrefab.GetChildControl<Transform>(path).gameObject);
        }
        drawOnce = uiPrefab.GetChildControl<UIButton>("Btn_DrawOnce");
        drawTen = uiPrefab.GetChildControl<UIButton>("Btn_DrawTen");
        EventDelegate.Add(drawOnce.onClick, Singleton<LotteryMgr>.Instance.MagicDrawOnce);
        EventDelegate.Add(drawTen.onClick, Singleton<LotteryMgr>.Instance.MagicDrawTenTimes);
        oncePrice = uiPrefab.GetChildControl<UILabelEx>("Lbl_SpendOne");
        tenPrice = uiPrefab.GetChildControl<UILabelEx>("Lbl_SpendTen");
        luckValue = uiPrefab.GetChildControl<UILabelEx>("Lbl_LuckValue");
    }

    #region BaseWindow

    protected override void OnPreOpen()
    {
        base.OnPreOpen();
        // 注册事件侦听
        Singleton<ProtolHandler>.Instance.RegisterHandler(3, 32, OnGetDrawCardInfo);
        Singleton<ProtolHandler>.Instance.RegisterHandler(3, 34, OnGetDrawCardResult);
        WinMsg.RegisterMsg(WinMsgType.UpdateUniformItem, OnUpdateItem);
        BaseWindowWrapper<PlayerResourceBarWindow>.instance.SwitchWindow(ToggleWindow.SpecialDivination);
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        // The argument is ignored by OnUpdateItem, so null is passed to refresh the labels
        // directly.
        OnUpdateItem(null);
        RefreshDrawCrads();
    }

    protected override void OnPreClose()
    {
        // 注销事件侦听
        Singleton<ProtolHandler>.Instance.UnregisterHandler(3, 32, OnGetDrawCardInfo);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(3, 34, OnGetDrawCardResult);
        WinMsg.UnregisterMsg(WinMsgType.UpdateUniformItem, OnUpdateItem);
        base.OnPreClose();
    }

    protected override void OnClose()
    {
        base.OnClose();
        // Restores the preview modifier that RefreshDrawCrads lowered to 0.6.
        ModelPreviewManager.Instance.SetPreviewModifier(1f);
        // 清空卡组
        for (int i = 0; i < luckCards.Length; i++)
        {
            luckCards[i].SetCardGroupValue(null, this);
        }
    }
    #endregion

    #region Methods
    /// <summary>
    /// 刷新双维度抽取卡牌
    /// </summary>
    private void RefreshDrawCrads()
    {
        ModelPreviewManager.Instance.SetPreviewModifier(0.6f);
        // At most four cards are filled. Six drawn cards fill all four slots, and two fill only
        // the first two, leaving the rest as cleared by OnClose.
        int maxCount = Mathf.Min(Singleton<LotteryMgr>.Instance.divinationData.drawCards.Count, luckCards.Length);
        for (int i = 0; i < maxCount; i++)
        {
            luckCards[i].SetCardGroupValue(Singleton<LotteryMgr>.Instance.divinationData.drawCards[i], this);
        }
    }
    #endregion

    #region Event
    /// <summary>
    /// 接收价格信息更新广播
    /// </summary>
    private void OnUpdateItem(object[] _objs)
    {
        RefRandomCard refRandomCard = Singleton<LotteryMgr>.Instance.magicRandom;
        //幸运值功能
        string maxNum = Singleton<LotteryMgr>.Instance.divinationData.specialRate.ToString();
        string numValue = string.Empty;

        // Builds the luck text one digit at a time: a rate of 57 yields "Divine5Divine7".
        for (int i = 0; i < maxNum.Length; i++)
        {
            numValue += "Divine" + maxNum[i];
        }
        luckValue.text = numValue;
        oncePrice.text = refRandomCard.OneCost.ToString();
        // A price turns red when crystals fall short. With 280 crystals and a cost of 300 it shows
        // red.
        oncePrice.color = (Singleton<PlayerInforMgr>.Instance.playerInfo.crystal >= refRandomCard.OneCost) ? Color.white : Color.red;
        tenPrice.text = refRandomCard.TenCost.ToString();
        tenPrice.color = (Singleton<PlayerInforMgr>.Instance.playerInfo.crystal >= refRandomCard.TenCost) ? Color.white : Color.red;
    }

    /// <summary>
    /// 协议 -> 接收幸运抽卡'活动结束'消息
    /// </summary>
    private void OnGetDrawCardInfo(NetworkPacket _msg)
    {
        // The prompt appears only when the info reply leaves the special event closed, and
        // confirming it calls OnReturn.
        if (!Singleton<LotteryMgr>.Instance.divinationData.specialOpen)
        {
            BaseWindowWrapper<SystemPromptWindow>.instance.OpenAndShowTooltip(GameMessage.GetLang("ActivityTimeOut"), delegate() { OnReturn(); }, null);
        }
    }

    /// <summary>
    /// 协议 -> 幸运抽卡
    /// </summary>
    private void OnGetDrawCardResult(NetworkPacket _msg)
    {
        var packet = _msg.GetPacketData<c2g.S_DrawRandomCards.data>();
        core.ProtoEnum.GeneralErrorResult errorType = packet.res;
        // Only a success result is handled. Every other result code leaves the window unchanged.
        switch (errorType)
        {
            case core.ProtoEnum.GeneralErrorResult.GENERAL_SUCCESS:
                // Opens the result window through the window manager before its effect plays.
                WindowManager.Instance.OpenAndRecordAllOpen<DivinationResultWindow>(BaseWindowWrapper<DivinationResultWindow>.instance);
                BaseWindowWrapper<DivinationResultWindow>.instance.PlayEffect();
                break;
        }
    }
    #endregion
}
