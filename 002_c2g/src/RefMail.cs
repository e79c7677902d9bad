/*
 * Describes mail templates: type, title and content keys, prize ID and two time values, keyed by
 * MailID. GetRef reads the static table, while GetTitle and GetMessageContent localize through
 * RefLanguage.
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
    /// <summary>
    /// PickUpTimeLimit and ReadRemainTime are stored as plain ints, and no unit is applied here.
    /// </summary>
    public int PickUpTimeLimit;
    public int ReadRemainTime;
    public static Dictionary<int, RefMail> mail = new Dictionary<int, RefMail>();
    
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
    /// Logs an error and returns null when the mail ID is unknown.
    /// </summary>
    public static RefMail GetRef(int _MailID)
    {
        RefMail action = null;
        mail.TryGetValue(_MailID, out action);
        if (action == null)
        {
            Debug.LogError("GetRef : " + _MailID + "不存在这个key");
        }
        return action is RefMail ? action : null;
    }

    /// <summary>
    /// 获取邮件标题
    /// </summary>
    /// <returns>The title.</returns>
    public string GetTitle()
    {
        // Returns the stored key itself when no language entry matches, as GetMessageContent does
        // too.
        return RefLanguage.GetLang(Title);
    }

    /// <summary>
    /// 获取邮件内容
    /// </summary>
    /// <returns>The message content.</returns>
    public string GetMessageContent()
    {
        return RefLanguage.GetLang(MessageContent);
    }
}
