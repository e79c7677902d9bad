/*
 * Account login form that copies its two input boxes into Account_MJ as they change, so
 * ConfirmLogin on the confirm button uses the latest values. The return button closes the window,
 * and the register button opens MJRegWindow.
 */
using UnityEngine;

/// <summary>
/// 登录界面UI处理在此实现
/// </summary>
public class MJLoginWindow : BaseWindowWrapper<MJLoginWindow>
{
    #region 操作控件(UIControl)

    UIButton buttonClose;
    UIButton buttonRegister;
    UIButton buttonConfirm;

    UIInputEx inputPassword;
    UIInputEx inputAccount;
    #endregion

    #region 构造与初始化

    public MJLoginWindow()
    {
    }

    #endregion

    protected override void OnInitCfg()
    {
        base.OnInitCfg();
        destroy = true;
    }

    protected override void OnInitUIControlLogic()
    {
        base.OnInitUIControlLogic();
        #region UI控件逻辑
        buttonClose = uiPrefab.GetChildControl<UIButton>("Btn_Return");
        buttonRegister = uiPrefab.GetChildControl<UIButton>("Btn_RegUser");
        buttonConfirm = uiPrefab.GetChildControl<UIButton>("Btn_Confirm");
        EventDelegate.Set(buttonClose.onClick, this.DoClose);
        EventDelegate.Set(buttonRegister.onClick, MJRegWindow.Open);
        // The delegate is bound to the Account_MJ instance that exists when this line runs.
        EventDelegate.Set(buttonConfirm.onClick, Singleton<Account_MJ>.Instance.ConfirmLogin);

        inputAccount = uiPrefab.GetChildControl<UIInputEx>("Ipt_Account");
        inputPassword = uiPrefab.GetChildControl<UIInputEx>("Ipt_Password");

        // Both inputs share one handler that copies both fields, so MJUser and MJPsw (the two
        // boxes' authcode, empty while the password box is) follow the boxes after any edit.
        EventDelegate.Set(inputAccount.onChange, InputAccount);
        EventDelegate.Set(inputPassword.onChange, InputAccount);

        inputPassword.keyboardType = UIInput.KeyboardType.Default;
        inputAccount.keyboardType = UIInput.KeyboardType.Default;

        #endregion
    }

    protected override void OnPreOpen()
    {
        base.OnPreOpen();
        // The return button shows only when both stored values are non-empty, checked against what
        // Account_MJ holds as the window starts opening.
        this.buttonClose.gameObject.SetActive(!string.IsNullOrEmpty(Singleton<Account_MJ>.Instance.MJPsw) && !string.IsNullOrEmpty(Singleton<Account_MJ>.Instance.MJUser));
    }

    protected override void OnOpen()
    {
        base.OnOpen();

        if (inputAccount != null)
        {
            // Both boxes are emptied on every opening, each behind a null check.
            inputAccount.value = string.Empty;
        }
        if (inputPassword != null)
        {
            inputPassword.value = string.Empty;
        }
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    void InputAccount()
    {
        Singleton<Account_MJ>.Instance.MJUser = inputAccount.value;
        // An empty password box stores an empty string instead of an authcode, which OnPreOpen
        // treats as having no credentials.
        Singleton<Account_MJ>.Instance.MJPsw = inputPassword.value.Length == 0 ? string.Empty : Account_MJ.GetAuthCode(inputAccount.value, inputPassword.value);
    }
}
