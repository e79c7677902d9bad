/*
 * Scrolling banner for announcements and chat. Messages wait in three lists: toShow holds system
 * announcements, which are shown anywhere, while toMainWndShow and toChatInfo are shown only while
 * OnSetSwitch has marked the main window as current. Update picks the next message whenever its
 * label text is empty, so an empty label means nothing is playing. ShowInfo scrolls announcements
 * with a position tween and shows a chat line for three one-second ticks. OnFinish, reached from
 * the tween's finish or the third tick, clears both labels and calls Update again, and Update
 * closes the window once nothing it may show is left.
 */
using UnityEngine;
using System.Collections.Generic;
using core;

public class WallpaperInfoWindow : BaseWindowWrapper<WallpaperInfoWindow>
{
    private UIPanel lblNotice;
    private UILabelEx _Lbl_Info;
    private UIWidget infoWidget;
    private UILabelEx lblChatInfo;
    private UISprite bg;
    private TweenPosition tweenPos;
    private TweenAlpha tweenAlpha;
    private bool isInMainWnd;
    /// <summary>
    /// Negated starting x of the info label, used as the base of each scroll's end point.
    /// </summary>
    private float setX;
    /// <summary>
    /// Set while a common announcement or chat line is on screen, so OnClearList knows to cut it
    /// short.
    /// </summary>
    private bool commonAnounceIsShowing = false;
    private bool chatInfoIsShowing = false;
    private TweenPosition tweenPos2;
    /// <summary>
    /// Counts one-second ticks since the current chat line appeared.
    /// </summary>
    private int secCount;
    private List<string> toMainWndShow = new List<string>();
    private List<string> toShow = new List<string>();
    private List<string> toChatInfo = new List<string>();
    private string vipLv = string.Empty;
    private string name = string.Empty;
    private string content = string.Empty;
    private string chatMsg = string.Empty;
    /// <summary>
    /// The local player's name, cached at init to recognise their own private messages.
    /// </summary>
    private string roleName = string.Empty;

    protected override void OnInitUIControlLogic()
    {
        lblNotice = uiPrefab.GetChildControl<UIPanel>("Spt_Notice");

        _Lbl_Info = uiPrefab.GetChildControl<UILabelEx>("Spt_Notice/Lbl_Info");

        tweenPos = _Lbl_Info.GetComponent<TweenPosition>();

        infoWidget = _Lbl_Info.GetComponent<UIWidget>();

        setX = -_Lbl_Info.gameObject.transform.localPosition.x;

        lblChatInfo = uiPrefab.GetChildControl<UILabelEx>("Lbl_ChatInfo");

        tweenPos2 = lblChatInfo.GetComponent<TweenPosition>();

        bg = uiPrefab.GetChildControl<UISprite>("Spt_Bg");

        tweenAlpha = uiPrefab.GetChildControl<UISprite>("Spt_Bg").GetComponent<TweenAlpha>();

        subUIPanels.Add(lblNotice);

        roleName = Singleton<PlayerInforMgr>.Instance.playerInfo.name;
    }

    protected override void OnInitCfg()
    {
        base.OnInitCfg();
        // 可以多次打开关闭
        recordOpen = false;
        recordClose = false;

    }

    protected override void OnOpen()
    {
        base.OnOpen();

        lblNotice.gameObject.SetActive(false);
        bg.gameObject.SetActive(false);

        lblChatInfo.gameObject.SetActive(false);

        _Lbl_Info.text = string.Empty;
        lblChatInfo.text = string.Empty;
        // Shows the first queued message, if any. OnFinish is hooked after that and unhooked again
        // in OnClose.
        Update();
        EventDelegate.Add(tweenPos.onFinished, OnFinish);
    }

    protected override void OnClose()
    {
        base.OnClose();

        tweenAlpha.ResetToBeginning();
        tweenPos.ResetToBeginning();
        tweenPos2.ResetToBeginning();
       
        EventDelegate.Remove(tweenPos.onFinished, OnFinish);
    }

    private void UpdateBySecond(object[] _objs)
    {
        secCount++;
        // A chat line stays for three ticks; then the tick handler is removed and OnFinish moves
        // on.
        if (secCount == 3)
        {
            OnTimeMsg.UnregisterMsg(OnTimeMsgType.Second, UpdateBySecond);

            OnFinish();
        }

    }

    /// <summary>
    /// 展示完成
    /// </summary>
    void OnFinish()
    {

        // Clearing both labels and both flags ends whatever was showing, whichever one finished.
        _Lbl_Info.text = string.Empty;
        lblChatInfo.text = string.Empty;

        commonAnounceIsShowing = false;
        chatInfoIsShowing = false;

        tweenPos.ResetToBeginning();
        tweenPos2.ResetToBeginning();

       

        // When both announcement lists are empty, the notice and background are hidden and the
        // fade is rewound, so the next announcement fades them in again.
        if (toShow.Count == 0 && toMainWndShow.Count == 0 && string.IsNullOrEmpty(_Lbl_Info.text))
        {
            lblNotice.gameObject.SetActive(false);
            bg.gameObject.SetActive(false);

            tweenAlpha.ResetToBeginning();
        }

        Update();

    }

    private void Update()
    {
        // Does nothing while closed. AddInfo and AddChatInfo open the window, and OnOpen calls
        // this again.
        if (!hasOpen)
        {
            return;
        }

        string info = null;

        if (!isInMainWnd)
        {
            // Outside the main window only system announcements count. Common and chat lines stay
            // queued until the main window is current.
            if (toShow.Count == 0 && string.IsNullOrEmpty(_Lbl_Info.text))
            {
                DoClose();
                return;
            }

            // The notice and background are shown and faded in together when something starts
            // playing.
            if (!lblNotice.gameObject.activeSelf && !bg.gameObject.activeSelf)
            {
                lblNotice.gameObject.SetActive(true);
                bg.gameObject.SetActive(true);

                tweenAlpha.PlayForward();
            }


            if (toShow.Count > 0 && string.IsNullOrEmpty(_Lbl_Info.text))
            {
                info = toShow[0];
                toShow.RemoveAt(0);
                ShowInfo(info, MsgFromTo.SystemAnounce);

            }

        }
        else
        {
            if (toShow.Count == 0 && toMainWndShow.Count == 0 && string.IsNullOrEmpty(_Lbl_Info.text)
                && toChatInfo.Count == 0 && string.IsNullOrEmpty(lblChatInfo.text))
            {
                DoClose();
                return;
            }

            if (!lblNotice.gameObject.activeSelf && !bg.gameObject.activeSelf)
            {
                lblNotice.gameObject.SetActive(true);
                bg.gameObject.SetActive(true);

                tweenAlpha.PlayForward();

                lblChatInfo.gameObject.SetActive(false);
            }


            // When only chat remains, the notice banner is hidden and the chat label is shown
            // instead.
            if (toShow.Count == 0 && toMainWndShow.Count == 0 && string.IsNullOrEmpty(_Lbl_Info.text) && toChatInfo.Count > 0 && string.IsNullOrEmpty(lblChatInfo.text))
            {
                lblChatInfo.gameObject.SetActive(true);

                lblNotice.gameObject.SetActive(false);
                bg.gameObject.SetActive(false);

                tweenAlpha.ResetToBeginning();
            }

            // System announcements come first, then common announcements, both on the info label;
            // chat comes last, on its own label.
            if (toShow.Count > 0 && string.IsNullOrEmpty(_Lbl_Info.text))
            {
                info = toShow[0];
                toShow.RemoveAt(0);
                ShowInfo(info, MsgFromTo.SystemAnounce);

            }
            else if (toMainWndShow.Count > 0 && string.IsNullOrEmpty(_Lbl_Info.text))
            {
                info = toMainWndShow[0];
                toMainWndShow.RemoveAt(0);

                commonAnounceIsShowing = true;

                ShowInfo(info, MsgFromTo.CommonAnounce);

            }
            else if (toChatInfo.Count > 0&&string.IsNullOrEmpty(lblChatInfo.text))
            {
                info = toChatInfo[0];
                toChatInfo.RemoveAt(0);

                chatInfoIsShowing = true;

                ShowInfo(info, MsgFromTo.WorldTalk);

            }

        }

    }

    private void ShowInfo(string _info, MsgFromTo _MsgFromTo)
    {
        if (_MsgFromTo == MsgFromTo.SystemAnounce || _MsgFromTo == MsgFromTo.CommonAnounce)
        {
            _Lbl_Info.text = _info;

            // The label moves until its right edge passes the start, at 85 units per second. For
            // example, from.x 300, setX -300 and width 500 give to.x -800, a distance of 1100 and
            // a duration of about 12.9 s.
            tweenPos.to.x = setX -infoWidget.width ;

            float f=  tweenPos.from.x - tweenPos.to.x;

            tweenPos.duration =f/85;

            tweenPos.PlayForward();

        }
        else if (_MsgFromTo == MsgFromTo.WorldTalk)
        {
            lblChatInfo.text = _info;

            tweenPos2.PlayForward();
            secCount = 0;
            // The tick count restarts for each chat line.
            OnTimeMsg.RegisterMsg(OnTimeMsgType.Second, UpdateBySecond);

        }

    }

    /// <summary>
    /// 添加一条公告
    /// </summary>
    /// <param name="_info"></param>
    /// <param name="_universeMessage"></param>
    public void AddInfo(string _info, UniverseMessageFormat _universeMessage)
    {
        if (string.IsNullOrEmpty(_info))
        {
            return;
        }

        if (_universeMessage == UniverseMessageFormat.SystemAnounce)
        {

            toShow.Add(_info);

            // System announcements open the window anywhere. Common ones open it only in the main
            // window; otherwise they wait in toMainWndShow.
            if (!hasOpen)
            {
                DoOpen();
            }
        }
        else if (_universeMessage == UniverseMessageFormat.CommonAnounce)
        {

            toMainWndShow.Add(_info);

            if (!hasOpen&&isInMainWnd)
            {
                DoOpen();
            }

        }

    }

    public int OnGetToShowCount()
    {
        // Counts only the lines waiting for the main window, not system announcements.
        return toMainWndShow.Count + toChatInfo.Count;
    }

    public void OnSetSwitch(bool _isInMainWnd)
    {
        isInMainWnd = _isInMainWnd;
    }

    public void OnClearList()
    {

        toMainWndShow.Clear();
        toChatInfo.Clear();
        // Emptying the lists does not stop a line already on screen, so a common or chat line that
        // is showing is ended through OnFinish.
        if (commonAnounceIsShowing || chatInfoIsShowing)
        {
            OnFinish();
        }
    }

    public void AddChatInfo(string _content, string _name, int _vipLv, core.ProtoEnum.ChatType _type)
    {
        // The VIP prefix is empty at level 0. Otherwise it is bold and carries the colour tag from
        // GetVIPTextColor.
        if (_vipLv == 0)
        {
            vipLv = string.Empty;
        }
        else
        {
            vipLv = string.Format("[b]{0}【VIP】[-]", GetVIPTextColor(_vipLv));
        }

        if (_type == core.ProtoEnum.ChatType.CHATTYPE_WORLD)
        {
            name = string.Format("[b][ffde00]{0}[-]", _name);


        }
        else
        {

            // For other chat types, if the sender is the local player, the shown name is ChatMgr's
            // privateChatObj, which is then cleared; otherwise the sender's own name fills the
            // text.
            if (string.Compare(roleName, _name) == 0)
            {
                name = string.Format(GameMessage.GetLang("WallWndSenderName2"), Singleton<ChatMgr>.Instance.privateChatObj);
                Singleton<ChatMgr>.Instance.privateChatObj = null;
            }
            else
            {
                name = string.Format(GameMessage.GetLang("WallWndSenderName"), _name);
            }

        }

        content = string.Format("[b]{0}", _content);

        // For example, VIP 3 world chat from A saying hi gives
        // "[b][57faff]【VIP】[-][b][ffde00]A[-]: [b]hi".
        chatMsg = vipLv + name + ": " + content;

        toChatInfo.Add(chatMsg);

        // Outside the main window, Update closes the window again at once unless a system
        // announcement is queued. The chat line stays in toChatInfo either way.
        if (!hasOpen)
        {
            DoOpen();
        }




    }

    private string GetVIPTextColor(int _vipLv)
    {
        if (_vipLv == 0)
        {
            return "[e0cdb5]";
        }

        // Levels 1–2, 3–4 and 6–8 each have their own colour tag. Level 5 and every level above 8
        // use the last one.
        if (_vipLv >= 1 && _vipLv <= 2)
        {
            return "[84ff4e]";
        }

        if (_vipLv >= 3 && _vipLv <= 4)
        {
            return "[57faff]";

        }
        if (_vipLv >= 6 && _vipLv <= 8)
        {
            return "[ff6cf6]";
        }

        return "[ffdd6f]";
    }

}
