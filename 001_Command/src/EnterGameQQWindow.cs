using UnityEngine;

/// <summary>
/// The platform's login choice: shows the platform's message; "OK" starts the platform login.
/// </summary>
public class EnterGameQQWindow : BaseWindowWrapper<EnterGameQQWindow>
{
    private UILabelEx lblContent;

    protected override void OnInitUIControlLogic()
    {
        base.OnInitUIControlLogic();
        lblContent = uiPrefab.GetChildControl<UILabelEx>("Lbl_Content");
        EventDelegate.Set(uiPrefab.GetChildControl<UIButton>("Btn_OK").onClick, OnOK);
        EventDelegate.Set(uiPrefab.GetChildControl<UIButton>("Btn_Cancel").onClick, DoClose);
    }

    public void OpenWithMsg(string _msg)
    {
        lblContent.text = _msg;
        DoOpen();
    }

    private void OnOK()
    {
        DoClose();
        Singleton<ThirdPlatformMgr>.Instance.processSDKLogin();
    }
}
