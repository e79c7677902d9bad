/*
 * 
 * 
 * 日本版本特有窗口
 * 
 * 
 * */

using UnityEngine;

public class RightProtectWindow : BaseWindowWrapper<RightProtectWindow>
{
   protected override void OnInitUIControlLogic()
    {
        base.OnInitUIControlLogic();
        UIButtonEx sureBtn = uiPrefab.GetChildControl<UIButtonEx>("Btn_Sure");
        EventDelegate.Set(sureBtn.onClick, new EventDelegate.Callback(OnSureBtn));
        UIButtonEx cancelBtn = uiPrefab.GetChildControl<UIButtonEx>("Btn_No");
        EventDelegate.Set(cancelBtn.onClick, new EventDelegate.Callback(OnCancelBtn));
    }

    private void OnSureBtn()
    {
        // Confirming stores the flag under the login window's KEY_COPYRIGHT key, then opens that
        // window and requests a login token before closing itself.
        LocalSave.SetBool(JpGameLoginWindow.KEY_COPYRIGHT, true);
        JpGameLoginWindow.Open();
        Singleton<LoginMgr>.Instance.GetToken();
        DoClose();
    }

    private void OnCancelBtn()
    {
        // Declining shows the sorry prompt, whose buttons both reopen this window.
        JpGameLoginWindow.ShowJpCopyRightPromptSorry();
        DoClose();
    }
}
