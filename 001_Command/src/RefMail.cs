/*
 * Maps a mail table row to fields and resolves it by MailID from the shared RefDataMgr table.
 * Title and MessageContent are localization keys, which GetTitle and GetMessageContent translate
 * through GameMessage on each call.
 */
using System.Collections.Generic;
using UnityEngine;

public class RefMail : RefBase
{
    public int MailID;
    public MailType MailType;
    public string Title;
    public string MessageContent;
    public int PrizeID;
    public int PickUpTimeLimit;
    public int ReadRemainTime;

    public override string GetFirstKeyName() { return "MailID"; }

    public override void LoadByLine(Dictionary<string, string> _value, int _line)
    {
        base.LoadByLine(_value, _line);

        MailID = GetInt("MailID");
        MailType = (MailType)GetEnum("MailType", typeof(MailType));
        Title = GetString("Title"); 
        MessageContent = GetString("MessageContent");
        PrizeID = GetInt("PrizeID");
        PickUpTimeLimit = GetInt("PickUpTimeLimit");
        ReadRemainTime = GetInt("ReadRemainTime"); 
    }

    /// <summary>
    /// An unknown MailID leaves refMail null; the error is logged and null is returned, so callers
    /// must handle it.
    /// </summary>
    public static RefMail GetRef(int _MailID)
    {
        RefMail refMail = null;
        RefDataMgr.Instance.mail.TryGetValue(_MailID, out refMail);
        if (refMail == null)
        {
            Debug.LogError("GetRef : " + _MailID + "不存在这个key");
        }
        return refMail;
    }
    
    public string GetTitle()
    {
        return GameMessage.GetLang(this.Title);
    }
    public string GetMessageContent()
    {
        return GameMessage.GetLang(this.MessageContent);
    }
}
