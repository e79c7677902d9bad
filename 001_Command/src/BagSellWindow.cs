/*
 * Lets the player choose how many of one item to sell, using a slider, minus and plus buttons and
 * a label that holds the current amount. SetData stores the item, its count and its unit sell
 * price, then SelectNum(1) moves the slider and calls SldSelectOne. SldSelectOne clamps the amount
 * to the range 1 to count, updates the labels and the total gold, and enables or disables the
 * controls. Selling sends the item's UniformID and the amount parsed from the label to ItemMgr,
 * then closes the window.
 */
using c2g;
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// 出售窗口
/// </summary>
public class BagSellWindow:BaseWindowWrapper<BagSellWindow>
{
    //出售相关
    private UIButton btnSell;
    private UILabelEx lblSellTotalGold;
    private UILabelEx lblSellOneGold;
    private UILabelEx lblMinNum;
    private UILabelEx lblMaxNum;
    private UILabelEx lblCurNum;
    private UISliderEx sldNum;
    private UIButton btnReduce;
    private UIButton btnAdd;
    private UIButton btnClose;


    private BagItemGroup sellItem;
    private RewardStruct selectItemInfo;

    private  int goldSellOne = 0;
    private int curTotalNum = 0;

    protected override void OnInitUIControlLogic()
    {
        btnSell = uiPrefab.GetChildControl<UIButton>("Btn_Sell");

        lblSellOneGold = uiPrefab.GetChildControl<UILabelEx>("Lbl_Price");
        lblSellTotalGold = uiPrefab.GetChildControl<UILabelEx>("Lbl_GoldGet");

        lblMinNum = uiPrefab.GetChildControl<UILabelEx>("Slider_Num/Lbl_Min");
        lblMaxNum = uiPrefab.GetChildControl<UILabelEx>("Slider_Num/Lbl_Max");
        lblCurNum = uiPrefab.GetChildControl<UILabelEx>("Slider_Num/Thumb/Lbl_Num");

        sldNum = uiPrefab.GetChildControl<UISliderEx>("Slider_Num");
        btnReduce = uiPrefab.GetChildControl<UIButton>("Slider_Num/Btn_Less");
        btnAdd = uiPrefab.GetChildControl<UIButton>("Slider_Num/Btn_More");
        btnClose = uiPrefab.GetChildControl<UIButton>("Btn_Close");



        GameObject goSell = uiPrefab.GetChildControl<Transform>("Spt_Item").gameObject;
        sellItem = new BagItemGroup();
        sellItem.InitGroup(goSell);

        EventDelegate.Set(btnClose.onClick, DoClose);
        EventDelegate.Set(btnSell.onClick, OnSell);
        EventDelegate.Set(sldNum.onChange, OnSldChange);
        EventDelegate.Set(btnReduce.onClick, OnReduce);
        EventDelegate.Set(btnAdd.onClick, OnAdd);
    }

    protected override void OnPreOpen()
    {
        base.OnPreOpen();
        EventDelegate.Add(Launch.OnClickReturn, DoClose);
    }

    protected override void OnPreClose()
    {
        base.OnPreClose();
        EventDelegate.Remove(Launch.OnClickReturn, DoClose);
    }

    private void OnSell()
    {
        Singleton<ItemMgr>.Instance.Send_SellItem(this.selectItemInfo.UniformID, int.Parse(lblCurNum.text));
        DoClose();
    }

    private void OnSldChange()
    {
        // Maps slider position to an amount, e.g. 0.5 of 8 items gives 4. Anything below one item
        // becomes 1, and an empty stack stays 0.
        int _cout = (int)(sldNum.value * curTotalNum);
        _cout = Mathf.Max(1, _cout);
        _cout = curTotalNum == 0 ? 0 : _cout;
        lblCurNum.text = _cout.ToString();
        SldSelectOne(_cout);
    }

    private void OnReduce()
    {
        // The label holds the current amount; SldSelectOne clamps each step, so minus at 1 still
        // shows 1.
        int _curNum = int.Parse(lblCurNum.text);
        _curNum--;
        SelectNum(_curNum);
    }

    private void OnAdd()
    {
        int _curNum = int.Parse(lblCurNum.text);
        _curNum++;
        SelectNum(_curNum);
    }

    private void SetSellGold(int costValue)
    {
        lblSellTotalGold.text = costValue.ToString();
    }

    private void SldSelectOne(int value = 1)
    {
        // With nothing to sell, every label reads 0 and all controls are disabled.
        if (curTotalNum == 0)
        {
            sldNum.value = 0;
            lblMinNum.text = "0";
            lblCurNum.text = "0";
            lblMaxNum.text = "0";
            SetSellGold(0);
            btnSell.enabled = false;
            sldNum.enabled = false;
            btnAdd.enabled = false;
            btnReduce.enabled = false;
        }
        else
        {
            // Keeps the amount in the range 1 to curTotalNum; e.g. 12 with 10 owned becomes 10,
            // and the total is then 10 times the unit price.
            value = Mathf.Min(value, curTotalNum);
            value = Mathf.Max(1, value);

            lblCurNum.text = value.ToString();
            lblMinNum.text = "1";
            lblMaxNum.text = curTotalNum.ToString();
            SetSellGold(goldSellOne * value);

            btnSell.enabled = true;
            sldNum.enabled = true;
            // Plus turns off at the maximum and minus at 1.
            btnAdd.enabled = value != curTotalNum;
            btnReduce.enabled = value != 1;
        }
    }

    public void SetData(RewardStruct _info)
    {
        selectItemInfo = _info;
        sellItem.SetData(_info);
        sellItem.SetCount(GameMessage.GetLang("Number") + _info.count, false);

        curTotalNum = _info.count;
        goldSellOne = RefUniformItem.GetItemSell(_info.ItemType, _info.ItemID);
        lblSellOneGold.text = goldSellOne.ToString();

        SelectNum(1);
    }

    /// <summary>
    /// 选择个数
    /// </summary>
    /// <param name="num"></param>
    public void SelectNum(int num)
    {
        // Float division, so 1 of 4 items puts the slider at 0.25. When curTotalNum is 0,
        // SldSelectOne then sets the slider back to 0.
        sldNum.value = (float)num / (float)curTotalNum;
        SldSelectOne(num);
    }
}
