/*
 * Lets the player pick how many of one bag item to use, from 1 up to the smaller of the stack
 * count and 20, then sends the use request. SetData stores the item and the cap, then calls
 * SelectNum(1). The slider and the minus and plus buttons all pass through SldSelectOne, which
 * clamps the amount, writes it to the current-number label and enables or disables the controls.
 * OnUse, OnReduce and OnAdd all parse that label's text, so it must always hold the chosen amount
 * as a plain integer.
 */
using UnityEngine;
using c2g;

public class BagUseWindow : BaseWindowWrapper<BagUseWindow>
{
    private const int MaxUseNum = 20;

    private UIButton btnUse;

    private UILabelEx lblSpendGold;

    private UILabelEx lblMinNum;
    private UILabelEx lblMaxNum;
    private UILabelEx lblCurNum;
    private UISliderEx sldNum;

    private UIButton btnReduce;
    private UIButton btnAdd;

    private UIButton btnClose;

    private BagItemGroup useItem;

    private RewardStruct selectItemInfo;
    /// <summary>
    /// Upper bound for the selectable amount: the stack count limited to MaxUseNum, so a stack of
    /// 35 gives 20 and an empty stack gives 0.
    /// </summary>
    private int curTotalNum;

    protected override void OnInitUIControlLogic()
    {
        btnUse = uiPrefab.GetChildControl<UIButton>("Btn_Use");
        lblMinNum = uiPrefab.GetChildControl<UILabelEx>("Slider_Num/Lbl_Min");
        lblMaxNum = uiPrefab.GetChildControl<UILabelEx>("Slider_Num/Lbl_Max");
        lblCurNum = uiPrefab.GetChildControl<UILabelEx>("Slider_Num/Thumb/Lbl_Num");
        sldNum = uiPrefab.GetChildControl<UISliderEx>("Slider_Num");
        btnReduce = uiPrefab.GetChildControl<UIButton>("Slider_Num/Btn_Less");
        btnAdd = uiPrefab.GetChildControl<UIButton>("Slider_Num/Btn_More");
        btnClose = uiPrefab.GetChildControl<UIButton>("Btn_Close");

        GameObject itemObj = uiPrefab.GetChildControl<Transform>("Spt_Item").gameObject;
        useItem = new BagItemGroup();
        useItem.InitGroup(itemObj);

        EventDelegate.Set(btnClose.onClick, DoClose);
        EventDelegate.Set(btnUse.onClick, OnUse);
        EventDelegate.Set(sldNum.onChange, OnSldChange);
        EventDelegate.Set(btnReduce.onClick, OnReduce);
        EventDelegate.Set(btnAdd.onClick, OnAdd);
    }

    protected override void OnPreOpen()
    {
        base.OnPreOpen();
        // Added on pre-open and removed on pre-close so the return key closes this window only
        // while it is open, without stacking duplicate handlers.
        EventDelegate.Add(Launch.OnClickReturn, DoClose);
    }

    protected override void OnPreClose()
    {
        base.OnPreClose();
        EventDelegate.Remove(Launch.OnClickReturn, DoClose);
    }

    private void OnUse()
    {
        Singleton<ItemMgr>.Instance.Send_UseItem(selectItemInfo.ItemID, int.Parse(lblCurNum.text));
        DoClose();
    }

    private void OnSldChange()
    {
        // Maps slider position to an amount by truncation: with a cap of 20 and the slider at
        // 0.37, 7.4 becomes 7. The far left (0) is raised to 1 unless the cap is 0.
        int value = (int)(sldNum.value * curTotalNum);
        value = Mathf.Max(1, value);
        value = curTotalNum == 0 ? 0 : value;
        lblCurNum.text = value.ToString();

        SldSelectOne(value);
    }

    private void OnReduce()
    {
        // Steps from the amount currently shown. SldSelectOne clamps the result, so pressing past
        // 1 or past the cap keeps the amount in range.
        int value = int.Parse(lblCurNum.text);
        value--;
        SelectNum(value);
    }

    private void OnAdd()
    {
        int value = int.Parse(lblCurNum.text);
        value++;
        SelectNum(value);
    }

    public void SetData(RewardStruct _info)
    {
        selectItemInfo = _info;

        useItem.SetData(_info);
        useItem.SetCount(GameMessage.GetLang("Number") + _info.count, false);

        curTotalNum = Mathf.Min(_info.count, MaxUseNum); //限制单次使用数目上限
        SelectNum(1);
    }

    private void SldSelectOne(int value = 1)
    {
        // 数量为0处理
        if (curTotalNum == 0)
        {
            sldNum.value = 0;
            lblMinNum.text = "0";
            lblCurNum.text = "0";
            lblMaxNum.text = "0";
            btnUse.enabled = false;
            sldNum.enabled = false;
            btnAdd.enabled = false;
            btnReduce.enabled = false;

            return;
        }

        value = Mathf.Min(value, curTotalNum);
        value = Mathf.Max(1, value);
        lblCurNum.text = value.ToString();
        lblMinNum.text = "1";
        lblMaxNum.text = curTotalNum.ToString();
        btnUse.enabled = true;
        sldNum.enabled = true;

        btnAdd.enabled = value != curTotalNum;
        btnReduce.enabled = value != 1;
    }

    public void SelectNum(int num)
    {
        sldNum.value = num / (float)curTotalNum;
        SldSelectOne(num);
    }
}
