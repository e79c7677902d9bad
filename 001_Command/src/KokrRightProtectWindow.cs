using UnityEngine;

/// <summary>
/// The terms notice that the Korean build shows before the first login: accepting is remembered
/// and goes on to the login; declining leaves the game.
/// </summary>
public class KokrRightProtectWindow : BaseWindowWrapper<KokrRightProtectWindow>
{
    public const string KEY_PROMPT = "kokr_righprotect_prompt";

    protected override void OnInitUIControlLogic()
    {
        base.OnInitUIControlLogic();
        UIButtonEx sureBtn = uiPrefab.GetChildControl<UIButtonEx>("Btn_Sure");
        EventDelegate.Set(sureBtn.onClick, OnSureBtn);
        UIButtonEx cancelBtn = uiPrefab.GetChildControl<UIButtonEx>("Btn_No");
        EventDelegate.Set(cancelBtn.onClick, OnCancelBtn);
    }

    private void OnSureBtn()
    {
        LocalSave.SetBool(KEY_PROMPT, true);
        BaseWindowWrapper<GameLoginWindow>.Open();
        Singleton<LoginMgr>.Instance.GetToken();
        DoClose();
    }

    private void OnCancelBtn()
    {
        Application.Quit();
    }
}
