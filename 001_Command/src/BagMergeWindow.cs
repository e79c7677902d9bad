/*
 * Shows a merge dialog for one chip stack. SetData looks up the chip's table row, previews the
 * resulting item, shows owned over needed and the gold cost, and works out how many merges the
 * stack allows. Pressing merge checks gold and that at least one merge is possible, then sends a
 * single synthesis request to ItemMgr for the chip's type. Replies arrive through three protocol
 * handlers that exist only between OnPreOpen and OnPreClose. A successful reply stores the result,
 * plays effects, and when they end opens GetRewardWindow with that item and closes this window.
 */
using c2g;
using System.Collections.Generic;
using UnityEngine;

public class BagMergeWindow : BaseWindowWrapper<BagMergeWindow>
{
    //合成相关
    private UIButton btnMerge;
    private UILabelEx lblBeforeNum;
    private UILabelEx lblSpendGold;
    private UILabelEx lblTip;

    private UIButton btnClose;

    private BagItemGroup beforeItem;
    private BagItemGroup afterItem;

    private RewardStruct selectItemInfo;
    /// <summary>
    /// Number of full merges the current stack allows; 0 blocks OnMerge and shows the tip.
    /// </summary>
    private int curTotalNum = 0;
    private int oneMergeCost = 0;

    /// <summary>
    /// Label colors as set in the prefab, restored whenever an amount is sufficient instead of
    /// turning red.
    /// </summary>
    private Color numColor;
    private Color goldColor;

    private GameObject mergeBg;
    private UIPanel itemPanel;
    /// <summary>
    /// Result of the last successful synthesis reply, read later by the effect-finished callbacks.
    /// </summary>
    RewardStruct synthesisItem;

    protected override void OnInitUIControlLogic()
    {
        btnMerge = uiPrefab.GetChildControl<UIButton>("Btn_Merge");
        lblSpendGold = uiPrefab.GetChildControl<UILabelEx>("Btn_Merge/Lbl_Gold");
        lblBeforeNum = uiPrefab.GetChildControl<UILabelEx>("Spt_Piece/Lbl_Num");
        btnClose = uiPrefab.GetChildControl<UIButton>("Btn_Close");
        lblTip = uiPrefab.GetChildControl<UILabelEx>("Lbl_Tip");

        GameObject goBefore = uiPrefab.GetChildControl<Transform>("Spt_Piece").gameObject;
        GameObject goAfter = uiPrefab.GetChildControl<Transform>("Spt_Item").gameObject;
        beforeItem = new BagItemGroup();
        beforeItem.InitGroup(goBefore);
        afterItem = new BagItemGroup();
        afterItem.InitGroup(goAfter);

        // The colors are captured before any code can turn them red.
        goldColor = lblSpendGold.color;
        numColor = lblBeforeNum.color;

        EventDelegate.Set(btnClose.onClick, DoClose);
        EventDelegate.Set(btnMerge.onClick, OnMerge);

        mergeBg = uiPrefab.GetChildControl<Transform>("Container_BG/Spt_Bg2").gameObject;
        itemPanel = uiPrefab.GetChildControl<UIPanel>("Spt_Item");

        lblTip.gameObject.SetActive(false);
        subUIPanels.Add(itemPanel);
        subUIPanels.Add(itemPanel);
    }

    protected override void OnPreOpen()
    {
        base.OnPreOpen();
        // Handlers for the three synthesis replies, keyed by these number pairs; the same pairs
        // are unregistered in OnPreClose, so replies after closing reach no handler here.
        Singleton<ProtolHandler>.Instance.RegisterHandler(8, 52, OnSynthesisCard, false);
        Singleton<ProtolHandler>.Instance.RegisterHandler(8, 70, OnSynthesisEquip, false);
        Singleton<ProtolHandler>.Instance.RegisterHandler(8, 98, OnSynthesisRune, false);

        // While the window is open, the launcher's return action closes it.
        EventDelegate.Add(Launch.OnClickReturn, DoClose);
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        // Item-count updates are heard only while open, and only gold changes matter here.
        WinMsg.RegisterMsg(WinMsgType.UpdateUniformItem, OnUpdateItemCout);
    }

    protected override void OnPreClose()
    {
        base.OnPreClose();
        Singleton<ProtolHandler>.Instance.UnregisterHandler(8, 52, OnSynthesisCard);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(8, 70, OnSynthesisEquip);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(8, 98, OnSynthesisRune);

        EventDelegate.Remove(Launch.OnClickReturn, DoClose);
    }

    protected override void OnClose()
    {
        base.OnClose();
        WinMsg.UnregisterMsg(WinMsgType.UpdateUniformItem, OnUpdateItemCout);
    }

    private void OnUpdateItemCout(params object[] _objs)
    {
        // The first argument is the item type boxed as an int. Any type other than Gold is
        // ignored.
        PrizeType _itemType = (PrizeType)(int)_objs[0];

        if (_itemType == PrizeType.Gold)
        {
            RefreshGoldNum();
        }
    }

    private void OnMerge()
    {
        // Gold is checked against the cost shown on the label, which RefreshGoldNum writes from
        // oneMergeCost.
        if (!ItemMgr.CheckItemCount(PrizeType.Gold, int.Parse(lblSpendGold.text)))
            return;

        if (curTotalNum == 0)
        {
            GameMessage.ShowMessage("CanNotMerge");
            return;
        }

        // Each request asks for one merge. Equip chips send the target EquipID, card chips send
        // the chip's own ID, and rune chips send the ID of the rune the chip becomes. Any other
        // type sends nothing.
        switch (this.selectItemInfo.ItemType)
        {
            case PrizeType.Equipchip:
                RefEquipChip equipChipRef = RefEquipChip.GetRef(this.selectItemInfo.ItemID);
                if (equipChipRef == null)
                    return;
                Singleton<ItemMgr>.Instance.Send_SynthesisEquip(equipChipRef.EquipID, 1);
                break;
            case PrizeType.Cardchip:
                Singleton<ItemMgr>.Instance.Send_SynthesisCard(this.selectItemInfo.ItemID, 1);
                break;
            case PrizeType.Rune:
                RefRune runeChipRef = RefRune.GetRef(this.selectItemInfo.ItemID);
                if (runeChipRef == null)
                    return;
                RefRune runeRef = runeChipRef.GetChipToRune();
                if (runeRef == null)
                    return;
                Singleton<ItemMgr>.Instance.Send_SynthesisRune(runeRef.ID, 1);
                break;
        }
    }

    public void SetData(RewardStruct _info)
    {
        this.selectItemInfo = _info;
        beforeItem.SetData(_info);

        int needCount = 0;
        int oneCost = 0;
        // Each case reads the needed count and the gold cost from a table row and previews the
        // result at count 1. A missing row, or a rune that is not a chip, returns before
        // SetGeneralData, leaving the earlier labels in place.
        switch (_info.ItemType)
        {
            case PrizeType.Cardchip:
                {
                    RefCardChip cardChipRef = RefCardChip.GetRefCardChip(_info.ItemID);
                    if (cardChipRef == null)
                        return;

                    needCount = cardChipRef.ChipCount;
                    oneCost = cardChipRef.CostGold;

                    afterItem.SetData(new RewardStruct(PrizeType.Card, cardChipRef.CardID, 1));
                    break;
                }
            case PrizeType.Equipchip:
                {
                    RefEquipChip equipChipRef = RefEquipChip.GetRef(_info.ItemID);
                    if (equipChipRef == null)
                        return;

                    needCount = equipChipRef.ChipCount;
                    oneCost = equipChipRef.CostGold;

                    afterItem.SetData(new RewardStruct(PrizeType.Equip, equipChipRef.EquipID, 1));
                    break;
                }
            case PrizeType.Rune:
                {
                    RefRune runeChipRef = RefRune.GetRef(_info.ItemID);
                    if (runeChipRef == null || !runeChipRef.IsChip())
                        return;

                    RefRune runeRef = runeChipRef.GetChipToRune();
                    if (runeRef == null)
                        return;

                    // For runes, the needed count is asked of the target rune with the chip's ID.
                    needCount = runeRef.GetMergeNeedCount(runeChipRef.ID);
                    oneCost = runeRef.CostGold;

                    afterItem.SetData(new RewardStruct(PrizeType.Rune, runeRef.ID, 1));
                    break;
                }
        }

        SetGeneralData(needCount, _info.count, oneCost);
    }

    private void SetGeneralData(int needCount, int curCount, int oneCost)
    {
        // With 7 chips and 3 needed, the label reads 7/3 and integer division gives curTotalNum 2.
        // With 2 chips the result is 0, which turns the count red and shows the tip.
        beforeItem.SetCount(curCount + "/" + needCount, false);
        curTotalNum = curCount / needCount;
        lblBeforeNum.color = curTotalNum == 0 ? Color.red : numColor;

        oneMergeCost = oneCost;

        lblTip.gameObject.SetActive(curTotalNum == 0);
        RefreshGoldNum();
    }

    private void RefreshGoldNum()
    {
        // Red when one merge costs more than the player's money, e.g. a cost of 500 against 300
        // gold.
        lblSpendGold.color = oneMergeCost > Singleton<PlayerInforMgr>.Instance.playerInfo.money ? Color.red : goldColor;
        lblSpendGold.text = oneMergeCost.ToString();
    }

    public void Clear()
    {
        // Resets only the count labels; curTotalNum and the cost keep their values.
        beforeItem.SetCount("0/0", false);
        afterItem.SetCount("1", false);
    }

    #region 合成回调
    void OnSynthesisSuccess(EventDelegate.Callback _call)
    {
        // The UI is shaded and two effects start, one on the background and one on the item panel.
        // Only the first effect's OnFinished runs the follow-up, which removes the shading, opens
        // GetRewardWindow and closes this window.
        UIEffectControl.Instance.ShadeNGUI(true);
        UINormalEffect effectCombine1 = UINormalEffect.BeginEffect(this, "UI_PatchCombine_2", mergeBg, 0, 2.5f);
        UINormalEffect.BeginEffect(this, "UI_PatchCombine_1", itemPanel.gameObject, 0, 2.5f);
        EventDelegate.Add(effectCombine1.OnFinished, _call);
    }

    void SynthesisCard()
    {
        // Removes the shading set in OnSynthesisSuccess before the reward window opens.
        UIEffectControl.Instance.ShadeNGUI(false);
        List<RewardStruct> rewardList = new List<RewardStruct>();
        rewardList.Add(synthesisItem);

        // Open runs before instance is used, and the single reward is passed in afterwards.
        BaseWindowWrapper<GetRewardWindow>.Open();
        BaseWindowWrapper<GetRewardWindow>.instance.SetData(rewardList);

        this.DoClose();
    }

    void SynthesisEquip()
    {
        UIEffectControl.Instance.ShadeNGUI(false);

        List<RewardStruct> rewardList = new List<RewardStruct>();
        rewardList.Add(synthesisItem);

        BaseWindowWrapper<GetRewardWindow>.Open();
        BaseWindowWrapper<GetRewardWindow>.instance.SetData(rewardList);

        this.DoClose();
    }

    void SynthesisRune()
    {
        UIEffectControl.Instance.ShadeNGUI(false);

        List<RewardStruct> rewardList = new List<RewardStruct>();
        rewardList.Add(synthesisItem);

        BaseWindowWrapper<GetRewardWindow>.Open();
        BaseWindowWrapper<GetRewardWindow>.instance.SetData(rewardList);

        this.DoClose();
    }

    void OnSynthesisCard(RenreVio.NetworkPacket _msg)
    {
        c2g.S_SynthesisCard.data data = _msg.GetPacketData<c2g.S_SynthesisCard.data>();
        // A reply that is not a success is dropped with no message and no effect.
        if (data.res != core.ProtoEnum.GeneralErrorResult.GENERAL_SUCCESS)
        {
            return;
        }

        // The card reply carries the chip ID, so the card ID comes from the chip table. The count
        // comes from the reply.
        RefCardChip refCardChip = RefCardChip.GetRefCardChip(data.chipId);
        if (refCardChip == null)
        {
            return;
        }

        synthesisItem = new RewardStruct(PrizeType.Card, refCardChip.CardID, data.count);
        OnSynthesisSuccess(SynthesisCard);
    }

    void OnSynthesisEquip(RenreVio.NetworkPacket _msg)
    {
        c2g.S_SynthesisEquip.data data = _msg.GetPacketData<c2g.S_SynthesisEquip.data>();
        if (data.res != core.ProtoEnum.GeneralErrorResult.GENERAL_SUCCESS)
        {
            return;
        }

        // Equip and rune replies carry the result ID directly.
        synthesisItem = new RewardStruct(PrizeType.Equip, data.equipId, data.count);
        OnSynthesisSuccess(SynthesisEquip);
    }

    void OnSynthesisRune(RenreVio.NetworkPacket _msg)
    {
        c2g.S_SynthesisRune.data data = _msg.GetPacketData<c2g.S_SynthesisRune.data>();
        if (data.res != core.ProtoEnum.GeneralErrorResult.GENERAL_SUCCESS)
        {
            return;
        }

        synthesisItem = new RewardStruct(PrizeType.Rune, data.runeId, data.count);
        OnSynthesisSuccess(SynthesisRune);
    }
    #endregion
}
