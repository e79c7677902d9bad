/*
 * Watches session health on two tracks. One is a queue of sessions needing reconnection, handled
 * one at a time with up to three attempts spaced three seconds apart. The other is a list of
 * sessions with packets awaiting replies, which brings up a retry-or-exit prompt when replies
 * stall. Send and receive notifications arrive through WinMsg and feed push and pull, and Update
 * must be called repeatedly for either track to advance. A connecting window shows while either
 * track has work.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using c2a;

public class ReConnectTimer : Singleton<ReConnectTimer>
{
    Session currentSession;
    Session currentRecieve;
    /// <summary>
    /// Sessions waiting to reconnect. PushReconnect adds each at most once.
    /// </summary>
    Queue<Session> reconnectList = new Queue<Session>();
    /// <summary>
    /// Every session that has sent a packet. Entries are never removed; WaitCount tells which ones
    /// still wait.
    /// </summary>
    List<Session> waitList = new List<Session>();

    float lastTime = RealTime.time;
    float lastSendTime;

    /// <summary>
    /// Seconds after a send or reply before the stall check may fire.
    /// </summary>
    float waitSendTime = 2f;
    bool timeOut = false;

    public ReConnectTimer()
    {
        WinMsg.RegisterMsg(WinMsgType.SendProto, OnSendProto);
        WinMsg.RegisterMsg(WinMsgType.ReceiveProto, OnReceiveProto);
    }

    void OnSendProto(params object[] _objs)
    {
        string packageName = (string)_objs[0];
        Session session = (Session)_objs[1];
        bool waittingFlag = (bool)_objs[2];

        Singleton<ReConnectTimer>.Instance.push(session, packageName, waittingFlag);
    }
    void OnReceiveProto(params object[] _objs)
    {
        string packageName = (string)_objs[0];
        Singleton<ReConnectTimer>.Instance.pull(packageName);
    }

    public void Update()
    {
        OnReconnect();
        OnWaitReceiver();
    }

    #region 服务器重连

    public void PushReconnect(Session _session)
    {
        if (!reconnectList.Contains(_session))
        {
            BaseWindowWrapper<ConnectingWindow>.Open();
            EventDelegate.Add(_session.onRetryGenericCallback, OnReConnectSuccess);
            reconnectList.Enqueue(_session);
        }
    }

    void OnReConnectSuccess()
    {
        if (currentSession == null)
        {
            return;
        }
        currentSession = null;
        if (WaitListExist() == null && reconnectList.Count == 0)
        {
            BaseWindowWrapper<ConnectingWindow>.Close();
        }
    }

    /// <summary>
    /// Retries the current session only when it is not already reconnecting and lastTime has
    /// passed. Example: a session dequeued at t=10 is attempted at 10, 13 and 16; at 19 retryTimes
    /// is 3, and the timeout prompt replaces further attempts.
    /// </summary>
    void OnReconnect()
    {
        if (currentSession == null && reconnectList.Count > 0)
        {
            currentSession = reconnectList.Dequeue();
        }
        if (currentSession == null || currentSession.reconnecting || lastTime > RealTime.time)
        {
            return;
        }
        if (currentSession.retryTimes >= 3)
        {
            OnConnectTimeOut();
            return;
        }
        lastTime = RealTime.time + 3f;
        currentSession.retryTimes += 1;
        currentSession.ReConnect();

    }
    void OnConnectTimeOut()
    {
        BaseWindowWrapper<ConnectingWindow>.Close();
        Debug.LogError("重连服务器失败.");
        BaseWindowWrapper<SystemPromptWindow>.instance.OpenAndShowTooltip(GameMessage.GetLang(currentSession.sessionName + "Error"), "$logout", "$retry", EndRetry, currentSession.Retry);
        currentSession = null;

    }
    #endregion


    #region 数据包重连
    /// <summary>
    /// Packets sent without the waiting flag register the session, but they neither open the window
    /// nor move the deadline.
    /// </summary>
    void push(Session _session, string _packageName, bool _waittingFlag)
    {
        currentRecieve = _session;

        if (WaitListExist() == null && _waittingFlag)
        {
            BaseWindowWrapper<ConnectingWindow>.Open();
        }
        if (!waitList.Contains(_session))
        {
            waitList.Add(_session);
        }
        if (_waittingFlag)
        {
            lastSendTime = RealTime.time + waitSendTime;
        }
    }
    /// <summary>
    /// Each reply moves the deadline another waitSendTime ahead and removes the matching package
    /// from the sessions still waiting.
    /// </summary>
    void pull(string _msgNum)
    {
        for (int i = 0, max = waitList.Count; i < max; i++)
        {
            if (waitList[i].WaitCount > 0)
            {
                lastSendTime = RealTime.time + waitSendTime;
                waitList[i].EliminatePackage(_msgNum);
            }
        }
        if (WaitListExist() == null)
        {
            //收发包队列为0，
            currentRecieve = null;
            BaseWindowWrapper<ConnectingWindow>.Close();
        }
    }

    /// <summary>
    /// Drops pending packets in every tracked session, then returns to the login stage.
    /// </summary>
    public void EndRetry()
    {
        for (int i = 0, max = waitList.Count; i < max; i++)
        {
            waitList[i].ClearSendPackage();
        }
        Singleton<StageMgr>.Instance.LoadStage(GameStage.Login,string.Empty, false);
    }

    public Session WaitListExist()
    {
        for (int i = 0, max = waitList.Count; i < max; i++)
        {
            if (waitList[i].WaitCount > 0)
            {
                return waitList[i];
            }
        }
        return null;
    }
    /// <summary>
    /// Retries every session still waiting, working from a copy of the matching entries, and
    /// restarts the deadline.
    /// </summary>
    void RetrySend()
    {
        if (WaitListExist() == null)
        {
            return;
        }
        BaseWindowWrapper<ConnectingWindow>.Open();
        timeOut = false;
        lastSendTime = RealTime.time + waitSendTime;
        List<Session> tempList = new List<Session>();
        for (int i = 0, max = waitList.Count; i < max; i++)
        {
            if (waitList[i].WaitCount > 0)
            {
                tempList.Add(waitList[i]);
            }
        }
        foreach (Session s in tempList)
        {
            s.Retry();
        }
    }
    /// <summary>
    /// Checks for stalls only after the deadline has passed and while no reconnection is running.
    /// The prompt appears at once if the receiving session is disconnected, otherwise 15 seconds
    /// after the last send or reply. Example: a send at t=100 sets the deadline to 102, and the
    /// prompt comes after 115. timeOut stops it repeating until RetrySend clears the flag.
    /// </summary>
    void OnWaitReceiver()
    {
        Session sessionWait = WaitListExist();
        //是否有在等待发包.&& 收包队列不为0.
        if (sessionWait != null && RealTime.time > lastSendTime && !timeOut && currentSession == null)
        {
            if (!currentRecieve.isConnect || RealTime.time > lastSendTime + 15f - waitSendTime)
            {
                timeOut = true;
                BaseWindowWrapper<ConnectingWindow>.Close();
                BaseWindowWrapper<SystemPromptWindow>.instance.OpenAndShowTooltip(GameMessage.GetLang(sessionWait.sessionName), GameMessage.GetLang("ExitGame"),
                    GameMessage.GetLang("RetryConnect"), Singleton<ThirdPlatformMgr>.Instance.processExitGame, RetrySend);
            }
        }
        else 
        if (sessionWait == null && currentSession == null && BaseWindowWrapper<ConnectingWindow>.instance.hasOpen)
        {
            BaseWindowWrapper<ConnectingWindow>.Close();
        }
    }
    #endregion

}
