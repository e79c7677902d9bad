/*
 * Extends the world chat channel with a label for remaining free sends. It spaces sends apart by a
 * configured interval. When free sends run out, it offers a reset request to the server. Init sets
 * the starting label text, and RefreshWorldChatTimes recomputes it from VIP data and the chat
 * manager's count.
 */
using core;
using core.ProtoEnum;
using UnityEngine;

public class WorldChatChannel : ChatChannel
{
    UILabelEx remainWorldChatTimes;

    public override void Init(ChatWindow _win, GameObject _uiPrefab, ChatType _chatType)
    {
        base.Init(_win, _uiPrefab, _chatType);
        remainWorldChatTimes = _uiPrefab.GetChildControl<UILabelEx>("Lbl_FreeTime");
        if (!Singleton<VersionMgr>.Instance.openFreeWorldChat)
        {
            remainWorldChatTimes.text = "(0)";
        }
        else
        {
            remainWorldChatTimes.text = string.Empty;
        }
    }

    public void RefreshWorldChatTimes()
    {
        RefVIP vip = RefVIP.GetRefVIPInfo(Singleton<PlayerInforMgr>.Instance.GetVipInfo().VIPLevel);
        // A missing VIP entry falls back to 10 sends. A value of -1, either here or as the
        // remaining count, hides the number.
        int totalTimes = vip == null ? 10 : vip.DailyFreeWorldChatCount;

        if (!Singleton<VersionMgr>.Instance.openFreeWorldChat && totalTimes != -1 && Singleton<ChatMgr>.Instance.remainWorldChatTimes != -1)
        {
            remainWorldChatTimes.text = string.Format("({0})", Singleton<ChatMgr>.Instance.remainWorldChatTimes);
        }
        else
        {
            remainWorldChatTimes.text = string.Empty;
        }
    }

    protected override void OnClickSendChat()
    {
        // The interval defaults to 10000 ms. A send 4000 ms after the last one is refused with a
        // notice.
        if (TimeUtil.GetNowTimeMs() - SendTime < RefGeneral.GetIntValue("SendChatInterval", 10000))
        {
            GameMessage.ShowSystemNoticeEx("SendChatTooFrequently", MessageWindowType.FlyUp);
            return;
        }

        RefVIP vip = RefVIP.GetRefVIPInfo(Singleton<PlayerInforMgr>.Instance.GetVipInfo().VIPLevel);
        int totalTimes = vip == null ? 10 : vip.DailyFreeWorldChatCount;

        // With zero sends left, confirming the prompt asks the server to reset the free count
        // instead of sending.
        if (Singleton<ChatMgr>.Instance.remainWorldChatTimes == 0 && (!Singleton<VersionMgr>.Instance.openFreeWorldChat || totalTimes == -1))
        {
            BaseWindowWrapper<SystemPromptWindow>.instance.OpenAndShowTooltip(GameMessage.GetLang("RefreshWorldChatFreeTime", totalTimes), GameMessage.GetLang("Accept"), GameMessage.GetLang("Cancel"), delegate
            {
                Launch.session.Send(make_C0213_ResetWorldChatFreeTimes.Make());
            }, delegate { });
            return;
        }
        // Only a non-empty input restarts the interval, so empty sends do not block the next one.
        if (!string.IsNullOrEmpty(inputText.value))
            SendTime = TimeUtil.GetNowTimeMs();
        SendChat(broadcastTime: 0);
    }
}
