/*
 * Manages one server connection through a CrystalConnector and keeps every created session in a
 * static list. Login connects on a worker thread, and connect results and socket errors come back
 * through connector events that run the registered callback lists and update retry state. Send may
 * encrypt a packet, sends it when connected or schedules a retry when not, and records packets by
 * opcode;subcode so that EnterGamePackage can resend them until EliminatePackage removes them.
 * DispatchMessage closes the connection when the reachability type changes and then lets the
 * connector dispatch.
 */
using RenreVio;
using System;
using System.CodeDom;
using System.Collections.Generic;
using System.Net;
using System.Text;
using System.Threading;
using UnityEngine;
//session含连接器。连接线程。
public class Session
{
	#region not important -- 0
    //session名字
	public string sessionName = string.Empty;
    //所有session
	public static List<Session> sessionList = new List<Session>();
    //连接的回调
	public List<EventDelegate> onConnectCallback = new List<EventDelegate>();
	public List<EventDelegate> onSocketError = new List<EventDelegate>();
	public List<EventDelegate> onRetryGenericCallback = new List<EventDelegate>();
	#endregion
    #region session持有Connector 和 线程，进行Connector的连接，设置Connector多个属性、开关
    //连接器和发包线程
    private CrystalConnector netConnector;
    private Thread connectThread;
    #endregion

    #region
    /// <summary>
    /// Keyed by the lowercase "opcode;subcode" hex text, so at most one packet per message number
    /// is held.
    /// </summary>
    private Dictionary<string, NetworkPacket> recordPackage = new Dictionary<string, NetworkPacket>();
    #endregion
    #region connector以及连接地址
    /// <summary>
    /// Reset to 0 on connect or Retry and set to 3 on a timeout error.
    /// </summary>
    public int retryTimes;
    /// <summary>
    /// Set by ReConnect and cleared by Logout and by both connector callbacks.
    /// </summary>
    public bool reconnecting;
    public bool needEncrypt;
    // The encryption switch that VersionMgr sets from the server settings.
    public static bool openencrypt = false;
    public string domainName;
    public string port;
    public int WaitCount
    {
        get { return recordPackage.Count; }
    }
    public bool isConnect
    {
        get { return netConnector.Connected; }
    }

	public bool isEndPointArrive
	{
		get { return netConnector.isEndPointArrive; }
	}


	public string SocketAddress
	{
		get { return netConnector.SocketAddress; }
	}

    //本机第二个IPv4地址
    public string InternetSocketAddress
    {
        get
        {
            // Counts IPv4 unicast addresses across IPv4-capable interfaces in enumeration order
            // and returns the second one; with fewer than two it returns an empty string.
            System.Net.NetworkInformation.NetworkInterface[] Interface = System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces();
            int k = 0;
            foreach (System.Net.NetworkInformation.NetworkInterface adapter in Interface)
            {
                if (adapter.Supports(System.Net.NetworkInformation.NetworkInterfaceComponent.IPv4) == true)
                {
                    System.Net.NetworkInformation.UnicastIPAddressInformationCollection UnicastIPInfoCol = adapter.GetIPProperties().UnicastAddresses;
                    if (UnicastIPInfoCol.Count > 0)
                    {
                        foreach (System.Net.NetworkInformation.UnicastIPAddressInformation UvaddrInfo in UnicastIPInfoCol)
                        {
                            if (UvaddrInfo.Address.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
                            {
                                if (k++ == 1)
                                {
                                    Debug.Log("------------------------------" + UvaddrInfo.Address.ToString());
                                    return UvaddrInfo.Address.ToString();
                                }
                            }
                        }
                    }
                }

            }
            return string.Empty;
        }
    }
    private NetworkReachability networkType;
    #endregion
    #region Session创建的时候设置Connector属性加入列表
    public Session(bool _needEncrypt, string _sessionName)
	{
		this.needEncrypt = _needEncrypt;
		this.sessionName = _sessionName;
		// Captured so that DispatchMessage can detect a change of network type.
		networkType = Application.internetReachability;
		netConnector = new CrystalConnector(16384, 100);
        //连接和socketerror的事件 
		netConnector.OnConnect += netConnector_OnConnect;
        netConnector.OnSocketError += netConnector_OnSocketError;
		// Each constructed session adds itself; only LogoutAll clears the list, and no session is
		// removed singly.
		sessionList.Add(this);
	}

    //session发送服务器登录属性
	public void Login(string _server, string _port)
	{
		connectThread = new Thread(ConnectThread);
		connectThread.Start(new string[]{_server, _port});
	}

    //中断线程, 重连
	public void ReConnect()
	{
        try{
            if (connectThread != null && connectThread.ThreadState == ThreadState.Running)
            {
                // Stops a Connect still running on the worker thread; a NotSupportedException from
                // Abort is logged and the reconnect goes ahead.
                connectThread.Abort();
                connectThread.Join(100);
            }
        }catch(System.NotSupportedException e)
        {
            Debug.LogError(e.Message);
        }

        Debug.LogError("开始重连." + sessionName);
        reconnecting = true;
		netConnector.ReConnect();
	}

	//加入重连timer
	public void Retry()
	{
        //连接中则先断开
        if (isConnect)
        {
            Debug.LogWarning("等待回包超时, 将断开连接重连服务器.");
            // Logging out first closes the connector before the timer reconnects it.
            Logout();
        }

        retryTimes = 0;
		Singleton<ReConnectTimer>.Instance.PushReconnect(this);
	}

    //连接器断开
    //线程中断
	public void Logout()
	{
        try
        {
            if (connectThread != null && connectThread.ThreadState == ThreadState.Running)
            {
                connectThread.Abort();
                connectThread.Join(100);
            }
        }
        catch (System.NotSupportedException e)
        {
            Debug.LogError (e.Message);
        }
       
        reconnecting = false;
 		netConnector.Close ();
	}
	#endregion
    //连接server的线程
	private void ConnectThread(object _host)
	{
		string[] hostarr = _host as string[];
		// Expects exactly a server and a port string; a non-numeric port makes int.Parse throw on
		// this worker thread.
		netConnector.Connect(hostarr[0], int.Parse(hostarr[1]));

        Debug.LogWarning(string.Format("login to {0}:{1}", hostarr[0], hostarr[1]));
	}

    //socket错误的回调
	private void netConnector_OnSocketError(object sender, System.Net.Sockets.SocketException ex)
	{
        Debug.LogWarning(ex.Message + ex.SocketErrorCode);

		EventDelegate.Execute(onSocketError);
		reconnecting = false;
		switch (ex.SocketErrorCode)
		{
		case System.Net.Sockets.SocketError.ConnectionReset:
			// A reset by the remote side drops all recorded packets, so EnterGamePackage has
			// nothing to resend afterwards.
			ClearSendPackage ();//远程关闭clear
			break;
        case System.Net.Sockets.SocketError.TimedOut:
			retryTimes = 3;
			break;
		default :            
			break;
		}
	}

    //connect由线程发出，由主线程回调。
    private void netConnector_OnConnect(object sender,  System.Net.Sockets.SocketException ex)
    {
        Debug.LogWarning(ex.Message + ex.SocketErrorCode);

        reconnecting = false;

        // Reset even when the connect failed.
        retryTimes = 0; //握手成功->握手回复
        // On success (code 0) the TGW header goes out before the callback lists run, so it
        // precedes any packet those callbacks send.
        if (ex.ErrorCode == 0)
        {
            //指定端登陆时，需要发送tgw头
            sendTGWMsg();
            EventDelegate.Execute(onConnectCallback);   //握手回复->心跳
            EventDelegate.Execute(onRetryGenericCallback);   //     ->发送包
        }
        else
        {
            Debug.LogException(ex);
        }
    }

    //处理tgw
    internal void sendTGWMsg()
    {
        string remoteAddress = getTGWAddress();
        if (string.IsNullOrEmpty(remoteAddress))
        {
            UnityEngine.Debug.LogError("TGW address is not set, ignored!");
            return;
        }
        //如果TGW握手headers,否则报协议格式错误 
        string tgwHeader = string.Format("tgw_l7_forward\r\nHost:{0}\r\n\r\n", remoteAddress.Trim());

        Debug.LogWarning(tgwHeader ); //去除多余的空行，否则有时会导致TGW解析错误
        // With domainName "host" and port "8000" the header is
        // "tgw_l7_forward\r\nHost:host:8000\r\n\r\n".
        netConnector.Send(Encoding.UTF8.GetBytes(tgwHeader));
    }

    //tgw地址
    public string getTGWAddress()
    {
        if (string.IsNullOrEmpty(this.domainName) || string.IsNullOrEmpty(this.port))
        {
            return string.Empty;
        }

        return this.domainName + ":" + this.port;
    }

    public void Send(NetworkPacket msg)
    {
    #region 确认消息号
        bool isRecordMsg = true;
        // Opcode 0x14 and subcode 0x01 give "14;01", the form used in the lists below.
        string msgNum = string.Format("{0:X2};{1:X2}", msg.Opcode, msg.Subcode).ToLower();

        //对于这些协议，我们不执行共用的超时处理, 子类需要自行处理自己的应答.
        string[] nonRecordMsgs = {"14;01", "14;02", "01;02", "01;53", "02;00", "02;01", "02;02"};
        for (int i = 0, max_i = nonRecordMsgs.Length; i < max_i; ++i)
        {
            if (msgNum.CompareTo(nonRecordMsgs[i]) == 0)
            {
                isRecordMsg = false;
                break;
            }
        }

        // With encryption switched off no packet is encrypted; the recording step further down
        // checks the list directly and so still records.
        if (!openencrypt){isRecordMsg = false;}
    #endregion
        #region 加密
        NetworkPacket sendData = null;
        // Encryption needs a nonzero player id: the packet framed with its sequence number is
        // encrypted with an XPEncrypt built from that id and wrapped in a new packet, which is
        // what goes on the wire.
        if (PlayerInforMgr.Instance.playerInfo.id!=0&&needEncrypt && isRecordMsg)
        {
            core.EncryptedData.data encrypeData=new core.EncryptedData.data();
            ConsoleApplication1.XPEncrypt v_encrypt = new ConsoleApplication1.XPEncrypt((int)(PlayerInforMgr.Instance.playerInfo.id));
 
            encrypeData.content = v_encrypt.encrypt(msg.SerializeWithSeqNum(msg.seqnum)).GetBuffer();
            sendData = make_C1099_EncryptedData.Make(encrypeData);
        }
        else
        {
            sendData = msg;
        }
        #endregion
    #region 不应警告
        //无需警告的出错的消息号, 如果发送出错, 将启用睡眠模式
        string[] nonNoicMsgs = { "ff;fe", "ff;fd" };
        // For "ff;fe" and "ff;fd" a failed send triggers no Retry and the packet is not recorded.
        bool showNoic = true;
        for(int i = 0, max_i = nonNoicMsgs.Length; i < max_i; ++i)
        {
            if (msgNum.CompareTo(nonNoicMsgs[i]) == 0)
            {
                showNoic = false;
                break;
            }
        }
    #endregion
        WinMsg.SendMsg(WinMsgType.SendProto, msgNum, this, showNoic);
        if (isConnect)
        {
            netConnector.Send(sendData.Opcode, sendData.Subcode, sendData.seqnum, sendData.GetRawData());
            // The log shows the original message, not the encrypted wrapper.
            mgDebug.NetSend(string.Format("<color=red>C -> S: {0} : {1} ;</color> {2}", msgNum, msg.ProtoClassName, msg.GetDebugStr()));
        }
        else if (showNoic)
        {
            Retry();//if show notic send failue, retry.
        }
        //记录需要超时处理的消息, 以备重连后再重发
        if (showNoic && Array.IndexOf(nonRecordMsgs, msgNum) < 0 && !recordPackage.ContainsKey(msgNum))
        {
            // Packets are recorded whether or not they went out, and the stored one is the
            // unencrypted original, so a resend encrypts it again; a later packet with the same
            // number does not replace the first.
            recordPackage.Add(msgNum, msg);
        }   
    }

	public void EnterGamePackage()
	{
		// Send finds each of these keys already recorded, so its recording step adds nothing while
		// this loop runs.
		foreach (NetworkPacket np in recordPackage.Values)
		{
			Send(np);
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

    //在服务器发送消息回调DispatchMessage
	public void DispatchMessage()
	{
        {
            //如果网络模式改变了则关闭连接
            if (networkType != Application.internetReachability) 
            {
                // Switching between carrier data and a local area network changes this value; the
                // new value is stored and the connection closed, with no reconnect started here.
                networkType = Application.internetReachability;
                Logout();              
            }
        }        
		netConnector.DispactchMessage();
	}

	public static void DiapatchAllMessage()
	{
		foreach (Session session in sessionList)
		{
			session.DispatchMessage();
		}
	}

    //关闭所有连接，清理sessionlist
	public static void LogoutAll()
	{
		foreach (Session session in sessionList)
		{
			session.Logout();
		}

		// Clearing after the logouts drops every session from the static list; a session rejoins
		// it only by being constructed again.
		sessionList.Clear();
	}
}
