/*
 * Runs an account registration form with account, password and repeat-password fields, giving
 * per-field feedback when a field loses focus and a full check on confirm. Leaving the account
 * field sends a name-availability request, and the reply handler, registered between pre-open and
 * pre-close, sets the accountSuccess flag and the account mark. Leaving either password field
 * checks its length and, once both have at least six characters, whether the two match.
 * ConfirmAccount repeats the checks in a fixed order, shows a tooltip for the first one that
 * fails, and submits the account and password only when all pass.
 */
using UnityEngine;
using System;
using System.Text.RegularExpressions;

public class MJRegWindow : BaseWindowWrapper<MJRegWindow>
{
    private UIButton buttonClose;
    private UIButton buttonRegister;

    private UIInputEx inputAccount;
    private UISprite checkAccount;
    private UILabelEx waringAccount;

    private UIInputEx inputPassword;
    private UISprite checkPassword;
    private UILabelEx waringPassword;

    private UIInputEx inputRepassword;
    private UISprite checkRepassword;
    private UILabelEx waringRepassword;

    /// <summary>
    /// Result of the last name-availability reply. It is reset to true on each open, so confirming
    /// before any reply arrives is not blocked by this check.
    /// </summary>
    private bool accountSuccess = false;

    protected override void OnInitCfg()
    {
        base.OnInitCfg();
        this.destroy = true;
    }

    protected override void OnInitUIControlLogic()
    {
        base.OnInitUIControlLogic();

        this.buttonClose = this.uiPrefab.GetChildControl<UIButton>("Btn_Close");
        this.buttonRegister = this.uiPrefab.GetChildControl<UIButton>("Btn_Confirm");
        EventDelegate.Set(this.buttonClose.onClick, OnReturn);
        EventDelegate.Set(this.buttonRegister.onClick, ConfirmAccount);

        this.inputAccount = this.uiPrefab.GetChildControl<UIInputEx>("Ipt_Account");
        // Focus changes on the three inputs drive validation. Each handler acts only when _state
        // is false, that is, when the field is being left.
        UIEventListener.Get(this.inputAccount.gameObject).onSelect = SelectAccount;
        this.inputAccount.keyboardType = UIInput.KeyboardType.ASCIICapable;
        this.checkAccount = this.uiPrefab.GetChildControl<UISprite>("Spt_CheckAccount");
        // Marks and warnings start blank so nothing is flagged before the user has typed.
        this.checkAccount.SetSprite(string.Empty);
        this.waringAccount = this.uiPrefab.GetChildControl<UILabelEx>("Lbl_WaringAccount");
        this.waringAccount.text = string.Empty;

        this.inputPassword = this.uiPrefab.GetChildControl<UIInputEx>("Ipt_Password");
        UIEventListener.Get(this.inputPassword.gameObject).onSelect = SelectPassword;
        this.inputPassword.keyboardType = UIInput.KeyboardType.ASCIICapable;
        this.checkPassword = this.uiPrefab.GetChildControl<UISprite>("Spt_CheckPassword");
        this.waringPassword = this.uiPrefab.GetChildControl<UILabelEx>("Lbl_WaringPassword");
        this.checkPassword.SetSprite(string.Empty);
        this.waringPassword.text = string.Empty;
        
        this.inputRepassword = this.uiPrefab.GetChildControl<UIInputEx>("Ipt_Repassword");
        UIEventListener.Get(this.inputRepassword.gameObject).onSelect = SelectRepassword;
        this.inputRepassword.keyboardType = UIInput.KeyboardType.ASCIICapable;
        this.checkRepassword = this.uiPrefab.GetChildControl<UISprite>("Spt_CheckRepassword");
        this.waringRepassword = this.uiPrefab.GetChildControl<UILabelEx>("Lbl_WaringRepassword");
        this.checkRepassword.SetSprite(string.Empty);
        this.waringRepassword.text = string.Empty;
    }

    protected override void OnPreOpen()
    {
        base.OnPreOpen();

        Singleton<ProtolHandler>.Instance.RegisterHandler(241, 96, this.OnReceiverCheck, false);

        this.accountSuccess = true;
    }

    protected override void OnPreClose()
    {
        base.OnPreClose();

        Singleton<ProtolHandler>.Instance.UnregisterHandler(241, 96, this.OnReceiverCheck);

        // Fields are emptied on close, so the form starts blank the next time it is shown.
        this.inputAccount.value = this.inputRepassword.value = this.inputPassword.value = string.Empty;
    }

    void SelectAccount(GameObject _ob, bool _state)
    {
        if (_state == false)
        {
            string __input = this.inputAccount.value;

            // A length above 5 means at least six characters, the same minimum ConfirmAccount
            // enforces.
            if (__input.Length > 5)
            {
                // Names caught by the word filter get a warning and are never sent for the server
                // check; the check mark is left as it was.
                if (Singleton<FilterWord>.Instance.CheckInvaild(__input, true))
                {
                    this.waringAccount.text = "$namenotpass";
                    return;
                }

                // The server decides availability, and the result arrives in OnReceiverCheck.
                Singleton<Account_MJ>.Instance.Send_ChenckName(this.inputAccount.value);
            }
            else
            {
                this.checkAccount.SetSprite("RegUserError");
                this.waringAccount.text = GameMessage.GetLang("AccountLessSixChar");
            }
        }
    }

    void SelectPassword(GameObject _ob, bool _state)
    {
        if (_state == false)
        {
            // There are three cases: at least six characters, empty, or too short. An empty field
            // clears its mark and warning instead of counting as an error.
            if (this.inputPassword.value.Length >= 6)
            {
                // The two passwords are compared only when the other field is also long enough;
                // otherwise this field alone is marked as fine.
                if (this.inputRepassword.value.Length >= 6)
                {
                    MatchPassword();
                }
                else
                {
                    this.checkPassword.SetSprite("RegUserOk");
                    this.waringPassword.text = string.Empty;
                }
            }
            else if (this.inputPassword.value.Length == 0)
            {
                this.checkPassword.SetSprite(string.Empty);
                this.waringPassword.text = string.Empty;
            }
            else
            {
                this.checkPassword.SetSprite("RegUserError");
                this.waringPassword.text = GameMessage.GetLang("PasswordLessSixChar");
            }
        }
    }

    void SelectRepassword(GameObject _ob, bool _state)
    {
        if (_state == false)
        {
            // Mirrors SelectPassword with the two fields swapped, so whichever field is left
            // second triggers the comparison.
            if (this.inputRepassword.value.Length >= 6)
            {
                if (this.inputPassword.value.Length >= 6)
                {
                    MatchPassword();
                }
                else
                {
                    this.checkRepassword.SetSprite("RegUserOk");
                    this.waringRepassword.text = string.Empty;
                }
            }
            else if (this.inputRepassword.value.Length == 0)
            {
                this.checkRepassword.SetSprite(string.Empty);
                this.waringRepassword.text = string.Empty;
            }
            else
            {
                this.checkRepassword.SetSprite("RegUserError");
                this.waringRepassword.text = GameMessage.GetLang("PasswordLessSixChar");
            }
        }
    }

    bool CheckMatch(UISprite _sprite, UILabel _label, string _str)
    {
        if (_str.Equals(string.Empty))
        {
            _sprite.enabled = false;
            _label.enabled = false;
            return true;
        }

		if (Regex.IsMatch(_str, "[~`!@#$%\\^&\\*()-+_=<>?\\\\\\.:'\"{}\\[\\]]"))
        {
            _sprite.SetSprite("RegUserError");
            _label.text = GameMessage.GetLang("OnlyUseEnAndNumber");
            _sprite.enabled = true;
            _label.enabled = true;
            return false;

        }
        else
        {
            _sprite.SetSprite("RegUserOk");
            _label.enabled = false;
            _sprite.enabled = true;
            return true;
        }
    }

    void MatchPassword()
    {
        // Sets both fields' marks and warnings together, overwriting any length result either
        // field showed before.
        if (this.inputPassword.value.Equals(this.inputRepassword.value))
        {
            this.checkPassword.SetSprite("RegUserOk");
            this.checkRepassword.SetSprite("RegUserOk");
            this.waringPassword.text = string.Empty;
            this.waringRepassword.text = string.Empty;
        }
        else
        {
            this.checkPassword.SetSprite("RegUserError");
            this.checkRepassword.SetSprite("RegUserError");
            this.waringPassword.text = GameMessage.GetLang("PasswordDifferent");
            this.waringRepassword.text = GameMessage.GetLang("PasswordDifferent");
        }
    }

    void ConfirmAccount()
    {
        string __input_account = this.inputAccount.value;
        string __input_password = this.inputPassword.value;
        string __input_rePassword = this.inputRepassword.value;

        // The order of checks decides which single tooltip the user sees: name taken, passwords
        // differ, account empty or short, password empty, password short, filtered name, then
        // forbidden characters. For example, a 3-character account with mismatched passwords
        // reports the mismatch, not the length.
        if (!this.accountSuccess)
        {
            BaseWindowWrapper<SystemPromptWindow>.instance.OpenAndShowTooltip(GameMessage.GetLang("RepeatAccount") + ".", null);
            return;
        }


        if (!__input_password.Equals(__input_rePassword))
        {
            BaseWindowWrapper<SystemPromptWindow>.instance.OpenAndShowTooltip(GameMessage.GetLang("PasswordDifferent") + ".", null);
            return;
        }

        if (__input_account.Equals(string.Empty))
        {
            BaseWindowWrapper<SystemPromptWindow>.instance.OpenAndShowTooltip(GameMessage.GetLang("AccountEmpty"), null);
            return;
        }
        else if (__input_account.Length < 6)
        {
            BaseWindowWrapper<SystemPromptWindow>.instance.OpenAndShowTooltip(GameMessage.GetLang("AccountLessSixChar") + ".", null);
            return;
        }

        // Equal passwords are already assured here, so if one is empty or short the other is too;
        // both are still tested.
        if (__input_password.Equals(string.Empty) || __input_rePassword.Equals(string.Empty))
        {
            BaseWindowWrapper<SystemPromptWindow>.instance.OpenAndShowTooltip(GameMessage.GetLang("PasswordNoEmpty"), null);
            return;
        }

        if (__input_password.Length < 6 || __input_rePassword.Length < 6)
        {
            BaseWindowWrapper<SystemPromptWindow>.instance.OpenAndShowTooltip(GameMessage.GetLang("PasswordLessSixChar") + ".", null);
            return;
        }

        if (Singleton<FilterWord>.Instance.CheckInvaild(__input_account, true))
        {
            BaseWindowWrapper<SystemPromptWindow>.instance.OpenAndShowTooltip(GameMessage.GetLang("$namenotpass") + ".", null);
            return;
        }

        // All three fields are tested against the same punctuation class, and a hit in any of them
        // stops registration.
        if (Regex.IsMatch(this.inputAccount.value, "[~`!@#$%\\^&\\*()-+_=<>?\\\\\\.:'\"{}\\[\\]]")
         || Regex.IsMatch(this.inputPassword.value, "[~`!@#$%\\^&\\*()-+_=<>?\\\\\\.:'\"{}\\[\\]]")
         || Regex.IsMatch(this.inputRepassword.value, "[~`!@#$%\\^&\\*()-+_=<>?\\\\\\.:'\"{}\\[\\]]"))
        {
            BaseWindowWrapper<SystemPromptWindow>.instance.OpenAndShowTooltip(GameMessage.GetLang("InvalidChar"), null);
            return;
        }

        // Reached only when every check above has passed.
        Singleton<Account_MJ>.Instance.RegAccount(this.inputAccount.value, this.inputPassword.value);
    }

    void OnReceiverCheck(RenreVio.NetworkPacket _msg)
    {
        c2a.R_UsernameCheck.data data = _msg.GetPacketData<c2a.R_UsernameCheck.data>();

        // available false marks the name as taken and blocks ConfirmAccount until a later reply
        // reports the name as free.
        if (!data.available)
        {
            this.checkAccount.SetSprite("RegUserError");
            this.waringAccount.text = GameMessage.GetLang("RepeatAccount");
            this.accountSuccess = false;
        }
        else
        {
            this.waringAccount.text = string.Empty;
            this.checkAccount.SetSprite("RegUserOk");
            this.accountSuccess = true;
        }
    }
}
