/*
 * A purchase window where the player types an amount and sees the crystals it buys. Typed text is
 * kept in conten, parsed into inputValue, capped at inputMax, and shown multiplied by
 * rechargeInfo.ExchangeRate. OpenWindow must set rechargeInfo before Open, because OnOpen resets
 * the text to 1000 and RefreshWnd reads the exchange rate straight away. The confirm button checks
 * for empty text and the minimum, then passes rechargeInfo and the amount to ShopBuyCrystalWindow.
 */
using UnityEngine;


public class BuyAnyCrystalWindow : BaseWindowWrapper<BuyAnyCrystalWindow>
{
    #region Const

    private const int Def_Buy_Count = 1000;
    private const int Ipt_Num_Limit = 7;

    #endregion


    #region UIComponent

    UIButtonEx btnClost;

    UIButtonEx btnSure;

    UIInputEx inputNum;

    UILabelEx lblCrystalNum;

    #endregion


    #region ValueField

    /// <summary>
    /// 输入框数据
    /// </summary>
    string conten;

    /// <summary>
    /// 当前数值
    /// </summary>
    int inputValue;

    /// <summary>
    /// 最大值
    /// </summary>
    int inputMax;

    /// <summary>
    /// 最小值
    /// </summary>
    int inputMin;

    #endregion


    RechargeInfo rechargeInfo;

    protected override void OnInitUIControlLogic()
    {
        base.OnInitUIControlLogic();
        btnClost = uiPrefab.GetChildControl<UIButtonEx>("Btn_Close");
        EventDelegate.Set(btnClost.onClick, Close);

        btnSure = uiPrefab.GetChildControl<UIButtonEx>("Btn_Sure");
        EventDelegate.Set(btnSure.onClick, OnSureButtonClick);

        inputNum = uiPrefab.GetChildControl<UIInputEx>("Ipt_Num");
        // Nine digits stay below int.MaxValue (999,999,999 < 2,147,483,647), so the typed text can
        // always be parsed by int.TryParse.
        inputNum.characterLimit = 9;
        EventDelegate.Set(inputNum.onChange, OnInputNumChanged);

        lblCrystalNum = uiPrefab.GetChildControl<UILabelEx>("Lbl_Crystal");

        // The limits are read once during UI setup, not on each open.
        inputMax = Singleton<ClientVersionMgr>.Instance.GetRechargeBuyAnyMax();
        inputMin = Singleton<ClientVersionMgr>.Instance.GetRechargeBuyAnyMin();
    }

    protected override void OnOpen()
    {
        base.OnOpen();

        conten = Def_Buy_Count.ToString();
        RefreshWnd();
    }

    public void OpenWindow(RechargeInfo _rechargeInfo)
    {
        this.rechargeInfo = _rechargeInfo;
        Open();
    }

    private void RefreshWnd()
    {
        inputNum.value = conten;
        // TryParse leaves inputValue at 0 when parsing fails, so empty text shows 0 crystals. With
        // "250" and an exchange rate of 10, the label shows "2500".
        int.TryParse(conten, out inputValue);
        lblCrystalNum.text = (inputValue * rechargeInfo.ExchangeRate).ToString();
    }

    private void OnSureButtonClick()
    {
        if (string.IsNullOrEmpty(conten))
        {
            CenterTipsWindow.instance.AddFadeTips(Color.white, GameMessage.GetLang("RechargeBuyAnyTip"));
            return;
        }

        // A value below the minimum shows a tip and writes the minimum back into the input box
        // instead of buying.
        if (inputValue < inputMin)
        {
            CenterTipsWindow.instance.AddFadeTips(Color.white, GameMessage.GetLang("RechargeBuyAnyMin", inputMin));
            inputNum.value = inputMin.ToString();
            return;
        }

        if (rechargeInfo == null)
            return;
        
        ShopBuyCrystalWindow.instance.ProcessBuyCrystal(rechargeInfo, inputValue, GameMessage.GetLang(rechargeInfo.title));
    }

    private void OnInputNumChanged()
    {
        // Any text with a minus sign is replaced by the previous conten, so negative amounts never
        // get stored.
        if (inputNum.value.Contains("-"))
        {
            inputNum.value = conten;
        }
        else
        {
            conten = inputNum.value;
        }

        int.TryParse(conten, out inputValue);
        // Values over the cap are clamped in the stored text: with a max of 5000, typing "99999"
        // leaves conten as "5000".
        conten = Mathf.Min(inputValue, inputMax).ToString();
        RefreshWnd();
    }
}
