/*
 * Confirms an invitation to help defend a tower on a guild tower-defence mine. OpenWindow stores
 * the mine and tower, fills in the mine name, icon and prompt text, and opens the window.
 * Accepting sends a help request for that mine ID and tower through GuildTDMgr and then closes;
 * cancelling only closes.
 */
using c2g;
using UnityEngine;

/// <summary>
/// 公会战邀请参战确认窗口
/// </summary>
public class SystemTipWindow : BaseWindowWrapper<SystemTipWindow>
{
    UIButtonEx btnNotMoreTip;
    UIToggle tgeNotMoreTip;
    UILabelEx tip;

    /// <summary> 矿名 </summary>
    UILabelEx lblMineName;

    /// <summary> 矿类型 </summary>
    UISprite sptMineIcon;

    UIButtonEx btnOk;
    UIButtonEx btnCancel;

    /// <summary>
    /// 被邀请塔防矿Id
    /// </summary>
    TDMineInfo mine;
    /// <summary>
    /// 被邀请罗网中塔ID
    /// </summary>
    int tower;

    public SystemTipWindow() { }

    protected override void OnInitUIControlLogic()
    {
        base.OnInitUIControlLogic();
        btnNotMoreTip = uiPrefab.GetChildControl<UIButtonEx>("Tge_NoMoreTip");
        // Both controls come from the same child object; the toggle is hidden at init and nothing
        // here shows it again.
        tgeNotMoreTip = uiPrefab.GetChildControl<UIToggle>("Tge_NoMoreTip");
        tgeNotMoreTip.gameObject.SetActive(false);

        tip = uiPrefab.GetChildControl<UILabelEx>("Lbl_Content");

        lblMineName = uiPrefab.GetChildControl<UILabelEx>("Lbl_MineName");
        sptMineIcon = uiPrefab.GetChildControl<UISprite>("Lbl_MineName/Spt_Icon");

        btnOk = uiPrefab.GetChildControl<UIButtonEx>("Grid_Btn/2Button_Accept");
        btnCancel = uiPrefab.GetChildControl<UIButtonEx>("Grid_Btn/1Button_Cancel");

        EventDelegate.Set(btnOk.onClick, OnBtnOkClick);
        EventDelegate.Set(btnCancel.onClick, OnBtnCancelClick);
    }

    protected override void OnPreOpen()
    {
        base.OnPreOpen();
    }

    protected override void OnPreClose()
    {
        base.OnPreClose();
    }

    protected override void OnOpen()
    {
        base.OnOpen();
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    public void OpenWindow(TDMineInfo _mine, int _tower)
    {
        // A null mine leaves the window closed and keeps the previously stored mine and tower.
        if (_mine == null)
            return;

        mine = _mine;
        tower = _tower;

        lblMineName.text = _mine.GetMineName();
        RefIcon.SetSprite(sptMineIcon, _mine.refTDMine.Icon);
        tip.text = GameMessage.GetLang("TD_Invite_Tip");
        DoOpen();
    }

    private void OnBtnOkClick()
    {
        // Guards against an accept click before any mine has been stored.
        if (mine == null)
            return;

        Singleton<GuildTDMgr>.Instance.Send_C1220_GuildTD_Send_HelpInfo(mine.mineId, tower);
        DoClose();
    }

    private void OnBtnCancelClick()
    {
        DoClose();
    }
}
