/*
 * Wraps one CrystalConnector per named server connection and adds connection handling, optional
 * encryption, and a record of sent packets for resending. Every Session adds itself to
 * sessionList. DiapatchAllMessage drives each session's dispatch, which is where connector events
 * reach the onConnectCallback and onSocketError lists. Login connects on a worker thread, and a
 * successful connect sends a forwarding header before the callbacks run. Send may wrap a packet in
 * an encrypted envelope, announces it through WinMsg, and keeps most packets keyed by their code
 * so EnterGamePackage can send them again.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Net.Sockets;
using System.Threading;
using System.Net;
using RenreVio;

public class Session
{
    public static List<Session> sessionList = new List<Session>();
    /// <summary>
    /// A non-zero value is required for Send to encrypt, together with needEncrypt and openencrypt.
    /// The value is passed to XPEncrypt.
    /// </summary>
    public static int encryptCopde = 0;

    // just for mahjong using
    public static Boolean openencrypt = false;
    public static Session MJSession = null;

    public static Session session = null;
    //   网络连接(Conn.信使)
    private CrystalConnector netConnector;
    private Thread connectThread;

    public int retryTimes = 0;//重连次数
    public bool reconnecting = false;//是否是重连中
    public bool needEncrypt = false;//是否需要加密

    public Session(Boolean _needEncrypt, string _sessionName)
    {
        needEncrypt = _needEncrypt;
        sessionName = _sessionName;
        // Stored so DispatchMessage can notice a change in reachability and log out.
        networkType = Application.internetReachability;
        netConnector = new RenreVio.CrystalConnector(16384, 100);
        netConnector.OnConnect += new RenreVio.NetEventHandler(netConnector_OnConnect);
        netConnector.OnSocketError += new RenreVio.NetEventHandler(netConnector_OnSocketError);
        sessionList.Add(this);
    }

    public int WaitCount
    {
        // Number of distinct packet codes currently recorded for resending.
        get { return recordPackage.Count; }
    }
    public bool isConnect { get { return netConnector.Connected; } }
    public bool isEndPointArrive { get { return netConnector.isEndPointArrive; } }
    public string SocketAddress { get { return netConnector.SocketAddress; } }

    public List<EventDelegate> onConnectCallback = new List<EventDelegate>();
    public List<EventDelegate> onSocketError = new List<EventDelegate>();
    public List<EventDelegate> onRetryGenericCallback = new List<EventDelegate>();
    private Dictionary<string, NetworkPacket> recordPackage = new Dictionary<string, NetworkPacket>();
    public string sessionName = string.Empty;
    public string domainName;
    public string port;

    private NetworkReachability networkType;
    /// <summary>
    /// Connect runs on its own thread so the caller does not block. The port string is parsed
    /// there, so a non-numeric port throws on that thread.
    /// </summary>
    public void Login(string _server, string _port)
    {
        connectThread = new Thread(ConnectThread);
        connectThread.Start(new string[2] { _server, _port });
    }

    public void ReConnect()
    {
        try
        {
            // Only a thread still running Connect is aborted, and Join waits up to 100 ms. On
            // runtimes without thread abort, Abort throws NotSupportedException, which is logged
            // before reconnection continues.
            if (null != connectThread && connectThread.ThreadState == ThreadState.Running)
            {
                connectThread.Abort();
                connectThread.Join(100);
            }
        }
        catch (NotSupportedException e)
        {
            Debug.LogError(e.Message);
        }

        Debug.LogWarning("开始重连." + sessionName);
        reconnecting = true;
        netConnector.ReConnect();
    }

    /// <summary>
    /// 网络异常
    /// </summary>
    public void Retry()
    {
        if (isConnect)
        {
            Debug.LogWarning("等待回包超时, 将断开连接重连服务器.");
            Logout();
        }
        // retryTimes is reset, and WinMsg receives this session with RetrySession.
        retryTimes = 0;
        WinMsg.SendMsg(WinMsgType.RetrySession, this);
    }
    //登出
    public void Logout()
    {
        try
        {
            if (null != connectThread && connectThread.ThreadState == ThreadState.Running)
            {
                connectThread.Abort();
                connectThread.Join(100);
            }
        }
        catch (NotSupportedException e)
        {
            Debug.LogError(e.Message);
        }

        reconnecting = false;
        netConnector.Close();
    }
    //准备开始连接服务器
    private void ConnectThread(object _host)
    {
        string[] hostParam = (string[])_host;
        //设置服务器Ip
        netConnector.Connect(hostParam[0], int.Parse(hostParam[1]));
        Debug.LogWarning(string.Format("login to {0}:{1}", hostParam[0], hostParam[1]));
    }

    private void netConnector_OnSocketError(object sender, SocketException ex)
    {
        Debug.LogWarning(ex.Message + ex.SocketErrorCode);
        EventDelegate.Execute(onSocketError);
        reconnecting = false;
        // Runs during dispatch, after the onSocketError callbacks. ConnectionReset drops the
        // recorded packets, TimedOut sets retryTimes to 3, and any other code only notifies.
        switch (ex.SocketErrorCode)
        {
            case SocketError.ConnectionReset:
                ClearSendPackage();
                break;
            case SocketError.TimedOut:
                {
                    retryTimes = 3;
                    break;
                }
            default:
                break;
        }

    }

    private void netConnector_OnConnect(object sender, SocketException ex)
    {
        Debug.LogWarning(ex.Message + ex.SocketErrorCode);
        reconnecting = false;
        retryTimes = 0;
        // Error code 0 means success. The connect notice always carries an exception object, which
        // is used here only for its code.
        if (0 == ex.ErrorCode)
        {
            sendTGWMsg();
            EventDelegate.Execute(onConnectCallback);
            EventDelegate.Execute(onRetryGenericCallback);
        }
        else
            Debug.LogException(ex);
    }

    /// <summary>
    /// Sends a plain-text forwarding header as raw bytes, ahead of any framed packet. With
    /// domainName "example.com" and port "8000" it sends
    /// "tgw_l7_forward\r\nHost:example.com:8000\r\n\r\n". If either value is empty, nothing is
    /// sent.
    /// </summary>
    internal void sendTGWMsg()
    {
        string tgw = getTGWAddress();
        if (string.IsNullOrEmpty(tgw))
        {
            Debug.LogError("TGW address is not set, ignored!");
            return;
        }

        string msg = string.Format("tgw_l7_forward\r\nHost:{0}\r\n\r\n", tgw.Trim());
        Debug.LogWarning(msg);
        netConnector.Send(System.Text.Encoding.UTF8.GetBytes(msg));
    }

    public string getTGWAddress()
    {
        if (string.IsNullOrEmpty(domainName) || string.IsNullOrEmpty(port))
        {
            return string.Empty;
        }
        return domainName + ":" + port;
    }

    public void Send(RenreVio.NetworkPacket msg)
    {
        Boolean _encrypt = true;
        // Packet code in the same "xx;yy" form that ProtolHandler builds.
        string opcode = string.Format("{0:X2};{1:X2}", msg.Opcode, msg.Subcode).ToLower();

        // Packets with these codes are never encrypted.
        string[] _encryptprotys = new string[]
        {
            "14;01",
            "14;02",
            "01;02",
            "01;53",
            "02;00",//应答给服务器 不能加密
            "02;01",//应答给服务器 不能加密
            "02;02"//应答给服务器 不能加密

        };

        foreach (var encryptprot in _encryptprotys)
        {
            if (opcode.CompareTo(encryptprot) == 0)
            {
                _encrypt = false;
                break;
            }
        }
        // 麻将是不需要加密包
        if (!openencrypt)
        {
            _encrypt = false;
        }


        NetworkPacket encryptMsg = null;
        // Encryption happens only when all three conditions hold. The whole framed packet, header
        // included, is encrypted and becomes the content of a new packet built by
        // make_C1099_EncryptedData.
        if ((encryptCopde != 0) && (needEncrypt) && (_encrypt))
        {
            core.EncryptedData.data encryptdata = new core.EncryptedData.data();
            ConsoleApplication1.XPEncrypt xpe = new ConsoleApplication1.XPEncrypt(encryptCopde);
            encryptdata.content = xpe.encrypt(msg.SerializeWithSeqNum(msg.seqnum)).GetBuffer();

            encryptMsg = make_C1099_EncryptedData.Make(encryptdata);

        }
        else
            encryptMsg = msg;

        // Packets with these codes are not recorded for resending and do not call Retry while
        // disconnected. The same flag goes out with SendProto.
        string[] _votedProtos = new string[]
        {
            "ff;fe",
			"ff;fd"
        };
        bool _vote = true;
        foreach (var voteProto in _votedProtos)
        {
            if (opcode.CompareTo(voteProto) == 0)
            {
                _vote = false;
                break;
            }
        }
        WinMsg.SendMsg(WinMsgType.SendProto, new object[] { opcode, this, _vote });


        if (isConnect)
        {
            netConnector.Send(encryptMsg.Opcode, encryptMsg.Subcode, encryptMsg.seqnum, encryptMsg.GetRawData());
            // The log line names the original packet's code and type, even when the encrypted
            // envelope is what was sent.
            mgDebug.NetSend(string.Format("<color=red>C -> S: {0} : {1} ;</color> {2}", opcode, msg.ProtoClassName, msg.GetDebugStr()));
        }
        else if (_vote)
        {
            // The packet is still recorded below, so EnterGamePackage can send it once a
            // connection exists.
            Retry();
        }

        if (_vote)
        {
            // Only the first packet for each code is kept. Later packets with that code do not
            // replace it until EliminatePackage removes the key.
            if (!recordPackage.ContainsKey(opcode))
                recordPackage.Add(opcode, msg);
        }
    }

    public void EnterGamePackage()
    {

        // Each recorded packet goes through Send again, with its original sequence number, so
        // encryption is applied again. Its code is already recorded, so Send does not change the
        // dictionary during this loop.
        foreach (NetworkPacket package in recordPackage.Values)
        {
            Send(package);
        }
    }

    public void EliminatePackage(string _msgNum)
    {
        recordPackage.Remove(_msgNum);
    }

    public void ClearSendPackage()
    {
        recordPackage.Clear();
    }

    public void DispatchMessage()
    {
        // A reachability change, such as Wi-Fi to mobile data, closes the connection first. Close
        // clears the queue, so nothing received earlier is dispatched.
        if (networkType != Application.internetReachability)
        {
            Logout();
            networkType = Application.internetReachability;
        }
        netConnector.DispactchMessage();
    }

    public static void DiapatchAllMessage()
    {
        foreach (Session _session in sessionList)
        {
            _session.DispatchMessage();
        }
    }

    /// <summary>
    /// The list is cleared after logging out, so these sessions no longer take part in
    /// DiapatchAllMessage.
    /// </summary>
    public static void LogoutAll()
    {
        foreach (Session _session in sessionList)
        {
            _session.Logout();
        }
        sessionList.Clear();
    }
}
