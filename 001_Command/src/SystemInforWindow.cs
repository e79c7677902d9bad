/*
 * Shows one mail's sender, title and body and sees that the mail is marked picked up on the
 * server. SetData reads the mail from MailMgr by its id. OK or Close then sends Facebook energy
 * messages where enabled, and either sends the pick-up request and waits or closes if the mail was
 * already picked up. The reply handler, registered only while the window is open, marks the mail
 * as picked up and closes the window. OnClose sends the pick-up request itself if that never
 * happened.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using RenreVio;
using c2g;
using Object = UnityEngine.Object;

public class SystemInforWindow : BaseWindowWrapper< SystemInforWindow >
{
    private long sid;
    private UILabelEx title;
    private UILabelEx lblSendName;
    private UILabelEx messageContent;
    private UIButton sure;
    private UIButton btnClose;
    /// <summary>
    /// False until the server reply for this mail arrives, unless SetData is told the mail was
    /// already picked up.
    /// </summary>
    private bool isPickUp;
    MailInfo mailInfo;
    public SystemInforWindow()
    {
        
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

    protected override void OnOpen()
    {
        base.OnOpen();
        
        Singleton< ProtolHandler >.Instance.RegisterHandler( 2, 50, OnPickUpMail, false );
    }

    protected override void OnClose()
    {
        base.OnClose();

        Singleton< ProtolHandler >.Instance.UnregisterHandler( 2, 50, OnPickUpMail );

        // Also covers closing by the return action before any reply, so the pick-up request is
        // still sent.
        if ( isPickUp == false ) {
            Singleton<MailMgr>.Instance.Send_PickUpMail(sid);
        }

    }
    protected override void OnInitUIControlLogic()
    {
        title = this.uiPrefab.GetChildControl<UILabelEx>("Lbl_Title");
        messageContent = this.uiPrefab.GetChildControl<UILabelEx>("Lbl_Information");
        lblSendName = this.uiPrefab.GetChildControl<UILabelEx>("Lbl_Information/Lbl_Addressor");

        btnClose = this.uiPrefab.GetChildControl<UIButton>("Btn_Close");
        sure = this.uiPrefab.GetChildControl<UIButton>("Btn_OK");

        EventDelegate.Set(sure.onClick, OnSureClick);
        EventDelegate.Set(btnClose.onClick, OnSureClick);
    }

    public void SetData(long _sid,bool _isPickUp)
    {
        this.sid = _sid;
        this.isPickUp = _isPickUp;

        this.mailInfo = Singleton<MailMgr>.Instance.mailInfoList[_sid];
          
        lblSendName.text = mailInfo.senderName;
        title.text = mailInfo.title;
        messageContent.text = mailInfo.messageContent;
    }

    void OnSureClick()
    {
        // Only mails with a Facebook ID send energy messages: a receive message when isRecvEnergy
        // is set, otherwise a send message.
        if (Singleton<VersionMgr>.Instance.enFaceBook && Singleton<VersionMgr>.Instance.enFacebookFriend && mailInfo.facebookID != null)
        {
            if (mailInfo.isRecvEnergy == true)
            {
                UnityEngine.Debug.Log("make_C1309_FacebookMailRecvEnergy" + this.sid);
                Launch.session.Send(make_C1309_FacebookMailRecvEnergy.Make(this.sid));
            }
            else  //is send 
            {
                UnityEngine.Debug.Log("make_C1308_FacebookMailSendEnergy" + this.sid);
                Launch.session.Send(make_C1308_FacebookMailSendEnergy.Make(this.sid));
            }
        }
        // If the mail is not yet picked up, the window stays open until OnPickUpMail handles the
        // reply.
        if ( isPickUp == false ) {
            Singleton<MailMgr>.Instance.Send_PickUpMail( sid );
        }
        else {
            this.DoClose();
        }
    }

    private void OnPickUpMail( RenreVio.NetworkPacket _packet ) {
        c2g.S_PickUpMail.data scrollMail = _packet.GetPacketData<c2g.S_PickUpMail.data>();
        // A reply for another mail leaves isPickUp false, so the DoClose below leads OnClose to
        // send this mail's pick-up request again.
        if ( scrollMail.sId == sid ) {
            isPickUp = true;
        }

        DoClose();

    }
}
