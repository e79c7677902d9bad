/*
 * Lets the player choose how many of one item to donate to the guild. OpenDonate works out
 * maxItemCount from the donation cap and the item's donation value per unit. The slider, the plus
 * and minus buttons and SelectNum all lead to SldSelectOne, which clamps the count, shows the
 * resulting donation and enables or disables buttons. OnUse passes the chosen count back to the
 * DonateItemGroup and closes the window.
 */
using UnityEngine;

public class DonateWindow : BaseWindowWrapper<DonateWindow>
{
    //UI控件
    private UIButton btnUse;
    private UILabelEx lblItemDonate;
    private UILabelEx lblMinNum;
    private UILabelEx lblMaxNum;
    private UILabelEx lblCurNum;
    private UILabelEx lblCurDonate;
    private UISliderEx sldNum;
    private UIButton btnReduce;
    private UIButton btnAdd;
    private UIButton btnClose;

    private ItemGroup useItem;
    /// <summary>
    /// Cap passed to OpenDonate; the donation shown never goes above it.
    /// </summary>
    private int maxDonateCount;
    private int maxItemCount;
    private DonateItemGroup donateItem;

    protected override void OnInitUIControlLogic()
    {
        btnUse = uiPrefab.GetChildControl<UIButton>("Btn_Use");
        lblItemDonate = uiPrefab.GetChildControl<UILabelEx>("Lbl_Donate");
        lblMinNum = uiPrefab.GetChildControl<UILabelEx>("Slider_Num/Lbl_Min");
        lblMaxNum = uiPrefab.GetChildControl<UILabelEx>("Slider_Num/Lbl_Max");
        lblCurNum = uiPrefab.GetChildControl<UILabelEx>("Slider_Num/Thumb/Lbl_Num");
        lblCurDonate = uiPrefab.GetChildControl<UILabelEx>("Lbl_Get");
        sldNum = uiPrefab.GetChildControl<UISliderEx>("Slider_Num");
        btnReduce = uiPrefab.GetChildControl<UIButton>("Slider_Num/Btn_Less");
        btnAdd = uiPrefab.GetChildControl<UIButton>("Slider_Num/Btn_More");
        btnClose = uiPrefab.GetChildControl<UIButton>("Btn_Close");

        GameObject go = uiPrefab.GetChildControl<Transform>("Spt_Item").gameObject;
        useItem = new ItemGroup();
        useItem.InitGroup(go);

        EventDelegate.Set(btnClose.onClick, DoClose);
        EventDelegate.Set(btnUse.onClick, OnUse);
        EventDelegate.Set(sldNum.onChange, OnSldChange);
        EventDelegate.Set(btnReduce.onClick, OnReduce);
        EventDelegate.Set(btnAdd.onClick, OnAdd);
    }

    //捐献
    private void OnUse()
    {
        // Reads the count back from the label, which SldSelectOne keeps equal to the clamped
        // selection.
        donateItem.RefreshDeductView(int.Parse(lblCurNum.text));
        DoClose();
    }

    private void OnSldChange()
    {
        // Scales the 0..1 slider value and truncates it. For example, 0.55 with a maximum of 10
        // gives 5.
        int curNum = (int)(sldNum.value * maxItemCount);
        lblCurNum.text = curNum.ToString();

        SldSelectOne(curNum);
    }

    private void OnReduce()
    {
        // Steps from the shown count. The minus button is disabled at 0 and the plus button at the
        // maximum, which keeps steps in range.
        int cut = int.Parse(lblCurNum.text);
        cut--;
        SelectNum(cut);
    }

    private void OnAdd()
    {
        int plus = int.Parse(lblCurNum.text);
        plus++;
        SelectNum(plus);
    }

    private void SldSelectOne(int value)
    {
        // Only the upper bound is clamped here; the lower bound comes from the slider range and
        // the disabled minus button.
        value = Mathf.Min(value, maxItemCount);
        lblCurNum.text = value.ToString();

        // Donation is count × value per unit, capped. For example, 4 items worth 30 each against a
        // cap of 100 show 100, not 120.
        lblCurDonate.text = Mathf.Min(value * useItem.itemData.uniformData.ConvertGuildDonate, maxDonateCount).ToString();

        //控件状态
        btnUse.enabled = true;
        sldNum.enabled = true;
        btnAdd.enabled = value != maxItemCount;
        btnReduce.enabled = value != 0;
    }

    public void SelectNum(int num)
    {
        // Converts a count to a slider position, for example 3 of 12 gives 0.25.
        sldNum.value = num / (float)maxItemCount;
        SldSelectOne(num);
    }

    public void OpenDonate(DonateItemGroup _info, int _maxDonate)
    {
        DoOpen();
        maxDonateCount = _maxDonate;
        donateItem = _info;

        useItem.SetGroupValue(donateItem.itemData, false);
        useItem.SetCount(GameMessage.GetLang("Number") + donateItem.itemData.count, false);
        lblMinNum.text = "0";

        // Takes the items needed to reach the cap, rounded up, adds the group's current selection,
        // then limits the result to the count owned. For example, cap 100, 30 per item,
        // selectCount 2 and 10 owned give ceil(3.33) = 4, then 4 + 2 = 6, then min(10, 6) = 6.
        float maxCount = (float)_maxDonate / donateItem.itemData.uniformData.ConvertGuildDonate;
        maxItemCount = Mathf.CeilToInt(maxCount) + donateItem.selectCount;
        maxItemCount = Mathf.Min(donateItem.itemData.count, maxItemCount);
        lblMaxNum.text = maxItemCount.ToString();
        lblItemDonate.text = donateItem.itemData.uniformData.ConvertGuildDonate.ToString();
        // The selection starts at the group's previous count.
        SelectNum(_info.selectCount);
    }
}
