using UnityEngine;
using System;
using Promises;
using ProtoBuf;
using core.ProtoEnum;

public class CommSDK : MonoBehaviour {


    ThirdPlatformAccessType _platformAccessType = ThirdPlatformAccessType.None;
    public delegate void BuildObbCallback(string obbpath);
    public delegate void StartDownloadCallback(string msg);
    public delegate void FetchProgressCallback(ObbDownProgressInfo obbDownloadProgressInfo);

    public delegate void GooglePlayCallback(string responseData);
    public delegate void  OnLoginDelegate(int resultCode, object context);

    public ThirdPlatformAccessType platformAccessType
    {
        get
        {
            return _platformAccessType;
        }
        
    }
	// Use this for initialization
	void Start () {
        SetAccessType( AppDefine.platformAccessType );
        gameObject.name = "SDKObject";
	}


    void SetAccessType( ThirdPlatformAccessType accessType )
    {
        _platformAccessType = accessType;
    }



    #region Android to Unity

    #region 360

    public event OnLoginDelegate On360LoginCallback;
    #endregion



    public event GooglePlayCallback onGooglePayCallBack;//Google支付回调

    public void ReceivePlatformMessage(string param_str)
    {
        Packet pack = Packet.Create();
        Debug.Log("call back param received");
        pack.parse(StringHelper.hex2buf(param_str));
        
        switch (pack.protocolId)
        {
            case (int)ThirdPlatformConfigType.GetGoogleOBBPath:
            {
                break;
            }
            case (int)ThirdPlatformConfigType.GetDownloaderOBBProgressInfo:
            {
                break;
            }

            case (int)ThirdPlatformConfigType.onGooglePayCallBack:
            {
                string responseData = Convert.ToString(pack["args"]);
                if (onGooglePayCallBack != null)
                {
                    onGooglePayCallBack(responseData);
                }
                break;
            }
            case (int)ThirdPlatformConfigType.on360LoginCallBack:
                {
#if UNITY_ANDROID
                    int resultCode = Convert.ToInt32(pack["resultCode"]);
                    byte[] sidbuf = (byte[])pack["sid"];
                    Debug.Log( "resultcode : " + resultCode );
                    if (On360LoginCallback != null)
                    {
                        On360LoginCallback(resultCode, sidbuf);
                    }
#endif
                    break;
                }
        }
    }

    #endregion
	// Update is called once per frame
	void Update () {
	
	}
}
