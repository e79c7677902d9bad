using System;
using RenreVio;

/// <summary>
/// The online-time rewards (RefOnlineAward, one after another): the server says which reward is
/// next and how long the player has already been online towards it; the countdown runs here.
/// </summary>
public class OnlineRewardMgr : Singleton<OnlineRewardMgr>
{
    private int nextRwdId = -1;
    private int onlineSeconds;
    private DateTime receiveTime = DateTime.Now;

    public void Init()
    {
        Singleton<ProtolHandler>.Instance.RegisterHandler(12, 0, OnOnlineAwardInfo, true);
        // Not high priority: the reward window shows the fetched reward from GetNextRwdId before
        // this handler moves the countdown on.
        Singleton<ProtolHandler>.Instance.RegisterHandler(12, 1, OnFetchOnlineAward, false);
    }

    public void Clear()
    {
        Singleton<ProtolHandler>.Instance.UnregisterHandler(12, 0, OnOnlineAwardInfo);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(12, 1, OnFetchOnlineAward);
        nextRwdId = -1;
        onlineSeconds = 0;
    }

    /// <summary>
    /// The id of the reward being counted down to, or -1 when none is left.
    /// </summary>
    public int GetNextRwdId()
    {
        return nextRwdId;
    }

    /// <summary>
    /// Seconds until the next reward can be fetched; 0 once it can.
    /// </summary>
    public int GetRemainSeconds()
    {
        RefOnlineAward refAward = nextRwdId < 0 ? null : RefOnlineAward.GetRef(nextRwdId);
        if (refAward == null)
            return 0;
        int passed = onlineSeconds + (int)DateTime.Now.Subtract(receiveTime).TotalSeconds;
        return Math.Max(0, refAward.OnlineTime - passed);
    }

    public void SendFetchOnlineRwd()
    {
        Launch.session.Send(make_C0c01_FetchOnlineAward.Make(nextRwdId));
    }

    void OnOnlineAwardInfo(NetworkPacket _msg)
    {
        c2g.S_OnlineAwardInfo.data data = _msg.GetPacketData<c2g.S_OnlineAwardInfo.data>();
        SetNext(data.awardId, data.onlineSeconds);
    }

    /// <summary>
    /// After a fetch the next row starts counting from zero.
    /// </summary>
    void OnFetchOnlineAward(NetworkPacket _msg)
    {
        c2g.S_FetchOnlineAward.data data = _msg.GetPacketData<c2g.S_FetchOnlineAward.data>();
        if (data.ret != core.ProtoEnum.GeneralErrorResult.GENERAL_SUCCESS || nextRwdId < 0)
            return;
        SetNext(RefOnlineAward.GetRef(nextRwdId + 1) != null ? nextRwdId + 1 : -1, 0);
    }

    private void SetNext(int _awardId, int _onlineSeconds)
    {
        nextRwdId = _awardId;
        onlineSeconds = _onlineSeconds;
        receiveTime = DateTime.Now;
    }
}
