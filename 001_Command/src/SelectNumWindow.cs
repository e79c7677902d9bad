/*
 * Lets the player choose how many of one card or equipment chip to melt into soul stones.
 * OpenWindow reads the per-item soul stone yield from the chip's reference data and the owned
 * count from ItemMgr. It starts the selection at the full count and then opens. The slider, the
 * plus and minus buttons and the selection all go through SelectNum, which clamps the count to
 * 1..owned and keeps the slider, labels, buttons and total in step. Confirming closes the window
 * and posts SelectChipToMelt with the item, the count and the total.
 */
using UnityEngine;

/// <summary>
/// 经验炼化--选择材料数量
/// </summary>
public class SelectNumWindow : BaseWindowWrapper<SelectNumWindow> {
    private UILabelEx lblItemObtain;
    private UISprite sptMoneyIcon_1;
    private ItemGroup useItem;
    private UILabelEx lblMinNum;
    private UILabelEx lblMaxNum;
    private UILabelEx lblCurNum;
    private UILabelEx lblTotalNum;
    private UISprite sptMoneyIcon_2;
    private UISliderEx sldNum;
    private UIButton btnReduce;
    private UIButton btnAdd;
    private UIButton btnClose;
    private UIButton btnComfirm;

    /// <summary>
    /// Owned count of the item, which is the upper bound for the selection.
    /// </summary>
    private int curTotalNum;
    /// <summary>
    /// Currently selected count, which OnBtnComfirm sends.
    /// </summary>
    private int curNum;
    /// <summary>
    /// Soul stones per item, taken from SoulStone on the chip's reference entry.
    /// </summary>
    private int obtainPer;

    private RecyleItemGroup meltItem;

    protected override void OnInitUIControlLogic() {
        lblItemObtain = uiPrefab.GetChildControl<UILabelEx>("Lbl_Donate");
        sptMoneyIcon_1 = uiPrefab.GetChildControl<UISprite>("Lbl_Donate/Spt_Icon");
        lblMinNum = uiPrefab.GetChildControl<UILabelEx>("Slider_Num/Lbl_Min");
        lblMaxNum = uiPrefab.GetChildControl<UILabelEx>("Slider_Num/Lbl_Max");
        lblCurNum = uiPrefab.GetChildControl<UILabelEx>("Slider_Num/Thumb/Lbl_Num");
        lblTotalNum = uiPrefab.GetChildControl<UILabelEx>("Lbl_Get");
        sptMoneyIcon_2 = uiPrefab.GetChildControl<UISprite>("Lbl_Get/Spt_Icon");
        sldNum = uiPrefab.GetChildControl<UISliderEx>("Slider_Num");
        btnReduce = uiPrefab.GetChildControl<UIButton>("Slider_Num/Btn_Less");
        btnAdd = uiPrefab.GetChildControl<UIButton>("Slider_Num/Btn_More");
        btnClose = uiPrefab.GetChildControl<UIButton>("Btn_Close");
        btnComfirm = uiPrefab.GetChildControl<UIButton>("Btn_Use");
        useItem = new ItemGroup();
        useItem.InitGroup(uiPrefab.GetChildControl<Transform>("Spt_Item").gameObject);

        EventDelegate.Set(btnClose.onClick, DoClose);
        EventDelegate.Set(btnComfirm.onClick, OnBtnComfirm);
    }

    public void OpenWindow(RecyleItemGroup _info) {
        meltItem = _info;
        RewardStruct info = meltItem.recyleItem.item;

        if (info.ItemType == PrizeType.Cardchip) {
            RefCardChip refItemChip = RefCardChip.GetRefCardChip(info.ItemID);
            if (refItemChip != null) {
                obtainPer = refItemChip.SoulStone;
            }
        } else if (info.ItemType == PrizeType.Equipchip) {
            RefEquipChip refItemChip = RefEquipChip.GetRef(info.ItemID);
            if (refItemChip != null) {
                obtainPer = refItemChip.SoulStone;
            }
        }

        lblItemObtain.text = GameMessage.GetLang("$Win_Donate_SoulT", obtainPer);

        useItem.SetGroupValue(info, false);
        int num = ItemMgr.GetItemCount(info.ItemType, info.ItemID);
        // A zero or negative count is wrapped in NGUI color markup so it shows in red.
        string colorResult = num > 0 ? num.ToString() : string.Format("[FF0000]{0}[-]", num);
        useItem.itemNumber.text = GameMessage.GetLang("HadOwnNumbers", colorResult);
        RefIcon.SetSprite(sptMoneyIcon_1, Singleton<GeneralDefine>.Instance.GetCurrencyIcon(PrizeType.SoulStone));
        RefIcon.SetSprite(sptMoneyIcon_2, Singleton<GeneralDefine>.Instance.GetCurrencyIcon(PrizeType.SoulStone));

        curTotalNum = ItemMgr.GetItemCount(info.ItemType, info.ItemID);
        // The selection starts at the full owned count.
        SelectNum(curTotalNum);
        // EventDelegate.Set replaces any existing handlers, so opening the window again does not
        // stack callbacks.
        EventDelegate.Set(sldNum.onChange, OnSldChange);
        EventDelegate.Set(btnReduce.onClick, OnReduce);
        EventDelegate.Set(btnAdd.onClick, OnAdd);

        DoOpen();
    }

    private void SelectNum(int value = 1) {
        // With nothing owned, the slider, labels and buttons are zeroed and disabled. curNum and
        // the total label keep their previous values.
        if (curTotalNum == 0) {
            sldNum.value = 0;
            lblMinNum.text = "0";
            lblCurNum.text = "0";
            lblMaxNum.text = "0";
            sldNum.enabled = false;
            btnAdd.enabled = false;
            btnReduce.enabled = false;
        } else {
            // The denominator of the slider mapping: value 1 maps to 0 and the owned count maps to
            // 1.
            int minNum = curTotalNum - 1;
            value = Mathf.Min(value, curTotalNum);
            value = Mathf.Max(1, value);
            // With 5 owned, the mapping is (3 - 1) / 4 = 0.5. With 1 owned the denominator is 0,
            // so the slider is pinned at 1.
            sldNum.value = minNum > 0 ? (value - 1) * 1.0f / minNum : 1f;
            curNum = value;
            lblCurNum.text = value.ToString();
            lblMinNum.text = "1";
            lblMaxNum.text = curTotalNum.ToString();
            sldNum.enabled = true;
            // The plus button works only below the cap and the minus button only above 1.
            btnAdd.enabled = value < curTotalNum;
            btnReduce.enabled = value > 1;
            // Total soul stones is the count times the yield. 4 items at 3 each gives 12.
            lblTotalNum.text = (curNum * obtainPer).ToString();
        }
    }

    private void OnBtnComfirm() {
        DoClose();
        int _getNum = 0;
        // The total is read back from its label. If parsing fails, TryParse leaves 0.
        int.TryParse(lblTotalNum.text, out _getNum);
        WinMsg.SendMsg(WinMsgType.SelectChipToMelt, meltItem, curNum, _getNum);
    }

    private void OnSldChange() {
        // This inverts the SelectNum mapping with truncation. With 5 owned, slider 0.9 gives
        // (int)3.6 + 1 = 4, and SelectNum then snaps the slider to 0.75.
        int value = (int)(sldNum.value * (curTotalNum - 1)) + 1;
        value = Mathf.Max(1, value);
        // With nothing owned the count is forced to 0, which SelectNum treats as the empty case
        // anyway.
        value = curTotalNum == 0 ? 0 : value;
        lblCurNum.text = value.ToString();
        SelectNum(value);
    }

    private void OnReduce() {
        // Steps from the displayed count. SelectNum clamps the result, so going below 1 or above
        // the owned count has no effect.
        int num = int.Parse(lblCurNum.text);
        num--;
        SelectNum(num);
    }

    private void OnAdd() {
        int num = int.Parse(lblCurNum.text);
        num++;
        SelectNum(num);
    }
}
