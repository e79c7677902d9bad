using core.ProtoEnum;
using UnityEngine;

/// <summary>
/// One channel page of the chat window: its input and send button. A send goes to ChatMgr on the
/// page's channel, to the window's private-chat partner on the private channel.
/// </summary>
public class ChatChannel
{
    protected ChatWindow window;
    public GameObject root;
    public ChatType chatType;
    protected UIInputEx inputText;
    protected UIButton btnSend;
    /// <summary>When this page last sent, in ms (see TimeUtil.GetNowTimeMs).</summary>
    protected long SendTime;

    public virtual void Init(ChatWindow _win, GameObject _uiPrefab, ChatType _chatType)
    {
        window = _win;
        root = _uiPrefab;
        chatType = _chatType;
        inputText = _uiPrefab.GetChildControl<UIInputEx>("Ipt_Input");
        btnSend = _uiPrefab.GetChildControl<UIButton>("Btn_Send");
        EventDelegate.Set(btnSend.onClick, OnClickSendChat);
    }

    public void Show(bool _show)
    {
        root.SetActive(_show);
    }

    protected virtual void OnClickSendChat()
    {
        SendChat(0);
    }

    protected void SendChat(int broadcastTime)
    {
        if (string.IsNullOrEmpty(inputText.value))
        {
            return;
        }
        Singleton<ChatMgr>.Instance.Send_Chat(chatType, inputText.value, 0, chatType == ChatType.CHATTYPE_COMPANY ? window.privateName : string.Empty, broadcastTime);
        inputText.value = string.Empty;
    }
}
