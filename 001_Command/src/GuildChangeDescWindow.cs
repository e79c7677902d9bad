/*
 * Edits the guild description. The input is filled from the current guild info on open, checked
 * when it loses focus, and sent through GuildMgr on Confirm unless the last check failed. A
 * successful reply to protocol 16/38 shows a message and closes the window, and
 * Launch.OnClickReturn closes it while it is open.
 */
using UnityEngine;

public class GuildChangeDescWindow : BaseWindowWrapper<GuildChangeDescWindow>
{
    private UIButton buttonClose;
    private UIButton buttonConfirm;
    private UIInput iptDesc;
    private UIEventTrigger iptDescEvent;

    /// <summary>
    /// Starts false, so Confirm sends the text unless a completed CheckDesc has rejected it.
    /// </summary>
    private bool nameError;

    protected override void OnInitUIControlLogic()
    {
        base.OnInitUIControlLogic();
        buttonClose = uiPrefab.GetChildControl<UIButton>("Btn_Return");
        EventDelegate.Add(buttonClose.onClick, DoClose);
        buttonConfirm = uiPrefab.GetChildControl<UIButton>("Btn_Confirm");
        EventDelegate.Add(buttonConfirm.onClick, Confirm);
        iptDesc = uiPrefab.GetChildControl<UIInput>("Spt_EdgeMiddle");
        EventDelegate.Add(iptDesc.onChange, InputDesc);
        iptDescEvent = iptDesc.AddMissingComponent<UIEventTrigger>();
        // Checking happens on deselect, not on each change.
        EventDelegate.Add(iptDescEvent.onDeselect, CheckDesc);
    }

    protected override void OnPreOpen()
    {
        base.OnPreOpen();
        // false: appended after the handlers already registered, so GuildMgr's runs first. The
        // same call in OnPreClose finds it registered and adds nothing.
        Singleton<ProtolHandler>.Instance.RegisterHandler(16, 38, OnChangeGuildDesc, false);
        EventDelegate.Add(Launch.OnClickReturn, DoClose);
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        // Clearing defaultText stops placeholder text from showing when the description is empty.
        iptDesc.defaultText = string.Empty;
        iptDesc.value = Singleton<GuildMgr>.Instance.guildInfo.desc;
    }

    protected override void OnPreClose()
    {
        base.OnPreClose();
        Singleton<ProtolHandler>.Instance.RegisterHandler(16, 38, OnChangeGuildDesc, false);
        EventDelegate.Remove(Launch.OnClickReturn, DoClose);
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    private void Confirm()
    {
        if (nameError)
            GameMessage.ShowMessage("$errorname");
        else
            Singleton<GuildMgr>.Instance.Send_ChangeGuildDesc(iptDesc.value);
    }

    private void InputDesc()
    {

    }

    private void CheckDesc()
    {
        // Rejects an empty text, text over 45 characters, or text the word filter flags. nameError
        // is only cleared when all three checks pass.
        string value = iptDesc.value;
        nameError = true;
        if (value.Length == 0)
            return;
        if (value.Length > 45)
            return;
        if (Singleton<FilterWord>.Instance.CheckInvaild(value))
            return;
        nameError = false;
    }

    private void OnChangeGuildDesc(RenreVio.NetworkPacket _msg)
    {
        c2g.S_ChgGuildDesc.data packetData = _msg.GetPacketData<c2g.S_ChgGuildDesc.data>();
        // A failed reply leaves the window open and shows no message here.
        if (packetData.success)
        {
            GameMessage.ShowMessage("ChangeGuildDescSuccess");
            DoClose();
        }
    }
}
