/*
 * Shows a list of the player's Facebook friends in one of three modes (invite, give stamina,
 * request stamina) and sends the ticked ones to the platform layer. Opening runs OnOpen, then
 * SetData, which picks the mode's friend list and closes at once if it is empty, then
 * InitFriendInfo, which builds one row per friend and queues rows that need an icon.
 * CO_downLoadIcon then starts the queued downloads one by one, and each finished texture is
 * written back into its row. Pressing send builds a comma-separated id string from the ticked rows
 * within the first ten and closes the window, and closing destroys every row.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ENShareFriendWindow : BaseWindowWrapper<ENShareFriendWindow>
{
    /// <summary>
    /// Rows currently built, in the same order as friendInfoList. ClearStatue destroys and empties
    /// them on every close, so each open builds fresh rows.
    /// </summary>
    private List<FriendInfoGroup> friendPrefabList = new List<FriendInfoGroup>();

    private UIButton close;

    // 全选按钮
    private UIButton btSelectAll;

    // 发送按钮
    private UIButton btSend;
    private UILabel lbSend;

    private UIPanel FriendListPanel;
    private UIScrollView sv;
    private UITable FriendTable;

    private UILabel lbTitle;

    private GameObject friendPrefab;

    /// <summary>
    /// Assigned by reference in SetData from facebookBindInfo. InitFriendInfo reads it by index.
    /// </summary>
    private List<FaceBookFriendInfo> friendInfoList;

    /// <summary>
    /// Must be set before DoOpen, because OnOpen calls SetData, which reads it. MainTaskUIGroup
    /// sets it to InvintFriend just before opening.
    /// </summary>
    public FBWInShowType typeInShow;

    /// <summary>
    /// Set by Request to the number of ticked rows among the first ten.
    /// </summary>
    public int count = 0;

    private bool selectAll = false;


    //保存选中的好友ID
    public List<string> selectIdArr = new List<string>();

    //需要下载图片队列
    private List<FriendInfoGroup> downLoadIconList = new List<FriendInfoGroup>();

    protected override void OnInitUIControlLogic()
    {
        close = uiPrefab.GetChildControl<UIButton>("Btn_Close");
        EventDelegate.Set(close.onClick, DoClose);

        btSelectAll = uiPrefab.GetChildControl<UIButton>("Btn_SelectAll");
        btSend = uiPrefab.GetChildControl<UIButton>("Btn_Send");
        lbSend = uiPrefab.GetChildControl<UILabel>("Btn_Send/Lbl_Content");

        FriendListPanel = uiPrefab.GetChildControl<UIPanel>("UISv_Friend/Panel");

        subUIPanels.Add(FriendListPanel);

        FriendTable = uiPrefab.GetChildControl<UITable>("UISv_Friend/Panel/UIGrid");

        sv = uiPrefab.GetChildControl<UIScrollView>("UISv_Friend/Panel");

        if (FriendTable != null)
        {
            // Each time the table finishes laying out the rows, the scroll view snaps back to its
            // start.
            FriendTable.onReposition = sv.ResetPosition;
        }
        

        lbTitle = uiPrefab.GetChildControl<UILabel>("Container_Bg/Lbl_Title");

        friendPrefab = uiPrefab.GetChildControl<Transform>("Prefab_Friend").gameObject;
        // Group 0 puts the toggle in no radio group, so every clone's toggle is independent and
        // several friends can be ticked at once.
        friendPrefab.gameObject.GetComponent<UIToggle>().group = 0;
        // Hiding the mask on the template means every clone made from it by NGUITools.AddChild
        // also starts with the mask hidden.
        friendPrefab.GetChildControl<UISprite>("Spt_Icon/Spt_Mask").gameObject.SetActive(false);
        EventDelegate.Set(btSelectAll.onClick, SelectAll);

        EventDelegate.Set(btSend.onClick, Request);
        
    }

    protected override void OnPreOpen()
    {
        base.OnPreOpen();
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        // Runs before SetData, so the friend lists SetData picks up are read after this call.
        Singleton<PlayerInforMgr>.Instance.facebookBindInfo.RemoveHadDoneFriend();
        SetData();
    }

    protected override void OnClose()
    {
        base.OnClose();
        ClearStatue();
    }

    public void SetData()
    {
        switch (typeInShow)
        {
            case FBWInShowType.InvintFriend:
                lbTitle.text = GameMessage.GetLang("InviteFriend");
                lbSend.text = GameMessage.GetLang("BTFacrbookInvite");
                friendInfoList = Singleton<PlayerInforMgr>.Instance.facebookBindInfo.faceBookUnPlayerFriendInfoList;
                break;
            case FBWInShowType.GiveStrength:
                lbTitle.text = GameMessage.GetLang("SendStamina");
                lbSend.text = GameMessage.GetLang("BTFacrbookSendStamina");
                friendInfoList =Singleton<PlayerInforMgr>.Instance.facebookBindInfo.showWhenSendEnergyList;
                break;
            case FBWInShowType.RequestStrength:
                lbTitle.text = GameMessage.GetLang("RequestStamina");
                lbSend.text = GameMessage.GetLang("BTFacrbookRequestStamina");
                friendInfoList = Singleton<PlayerInforMgr>.Instance.facebookBindInfo.showWhenAskEnergyList;
                break;
        }

        // An empty list shows a message and closes without building any rows.
        if (friendInfoList.Count == 0)
        {
            GameMessage.ShowMessage("FacebookFriendListIsEmpty");
            DoClose();
            return;
        }
        InitFriendInfo();
    }

    //生成好友
    private void InitFriendInfo()
    {
        
        for (int i = 0; i < friendInfoList.Count; i++)
        {
            // ClearStatue empties the list before each reopen, so at step i Count equals i. The
            // condition i >= i - 1 then holds on every pass, and each friend gets a new row.
            if (i >= friendPrefabList.Count - 1)
            {
                FriendInfoGroup tz = new FriendInfoGroup();

                GameObject tempGo = NGUITools.AddChild(FriendTable.gameObject, friendPrefab);
                tz.InitGroup(tempGo);

                friendPrefabList.Add(tz);
            }
            friendPrefabList[i].SetData(friendInfoList[i]);
            friendPrefabList[i].parent.SetActive(true);
            // A row that already has a texture gets it at once. Otherwise it joins the queue that
            // the coroutine below drains.
            DownLoadImage(friendPrefabList[i]);

        }
        FriendTable.repositionNow = true;

        // The coroutine runs on CoDelegator rather than on this window, so closing the window does
        // not stop it.
        CoDelegator.Instance.StartCoroutine(CO_downLoadIcon());
    }

    //清除状态
    public void ClearStatue()
    {
        selectAll = false;
        for (int i = 0; i < friendPrefabList.Count; i++)
        {
            friendPrefabList[i].parent.SetActive(false);
            // Rows are destroyed rather than kept hidden, so any cached downLoadTex is lost with
            // them.
            UnityEngine.Object.Destroy(friendPrefabList[i].parent);
        }
        friendPrefabList.Clear();
    }

    //选择全部
    private void SelectAll()
    {
        // Uses the same ten-row cap as Request. The first press ticks rows 0 to 9, and the next
        // press unticks them. Ticking rows by hand does not change the selectAll flag.
        int count = friendPrefabList.Count > 10 ? 10 : friendPrefabList.Count;
        if (selectAll == false)
        {
            for (int i = 0; i < count; i++)
            {
                friendPrefabList[i].toggle.value = true;
            }
            selectAll = true;
        }
        else
        {
            for (int i = 0; i < count; i++)
            {
                friendPrefabList[i].toggle.value = false;
            }
            selectAll = false;
        }
    }

    //进行请求
    private void Request()
    {
        // Stays null when nothing is ticked, and is then passed on as null.
        string selectArr = null;
        count = 0;
        selectIdArr.Clear();
        // Only the first ten rows are read, so a ticked row at index 10 or later is ignored.
        int len = friendPrefabList.Count>10?10:friendPrefabList.Count;
        for (int i = 0; i < len; i++)
        {
            if (friendPrefabList[i].toggle.value)
            {
                if (selectArr != null)
                {
                    // For example, ticking rows with ids "a" and "b" gives "a,b,", with a trailing
                    // comma.
                    selectArr = selectArr + friendPrefabList[i].id + ",";
                }
                else
                {
                    selectArr = friendPrefabList[i].id + ",";
                }
                count++;
                //邀请
                if (typeInShow == FBWInShowType.InvintFriend)
                {
                    selectIdArr.Add(friendPrefabList[i].userName);
                }
                else
                {
                    if (friendPrefabList[i].isPlyer)
                    {
                        selectIdArr.Add(friendPrefabList[i].id);
                    }
                    else
                    {
                        selectIdArr.Add(friendPrefabList[i].userName);
                    }
                }
            }
        }
        
        Singleton<PlayerInforMgr>.Instance.facebookBindInfo.SetCount();
        // Each mode sends its own code: 1 for invite, 3 for give stamina, 2 for request stamina.
        switch (typeInShow)
        {
            case FBWInShowType.InvintFriend:
                Singleton<ThirdPlatformMgr>.Instance.SendFaceBookSelectInfo(selectArr, 1);
                break;
            case FBWInShowType.GiveStrength:
                Singleton<ThirdPlatformMgr>.Instance.SendFaceBookSelectInfo(selectArr, 3);
                break;
            case FBWInShowType.RequestStrength:   
                Singleton<ThirdPlatformMgr>.Instance.SendFaceBookSelectInfo(selectArr, 2);
                break;
        }
        
        DoClose();
    }


    //下载图片
    private void DownLoadImage(FriendInfoGroup _friendinfo)
    {
        if (_friendinfo.downLoadTex != null)
        {
            _friendinfo.tex.mainTexture = _friendinfo.downLoadTex;
        }
        else
        {
            downLoadIconList.Add(_friendinfo);
        }
    }

    //循环下载
    private System.Collections.IEnumerator CO_downLoadIcon()
    {
        int i = 0;
        // Count is re-read on every pass, so rows queued during a wait are still handled. The 0.5
        // s pause follows only a download that was actually started. isdownload skips rows already
        // started.
        while (i < downLoadIconList.Count)
        {
            if (!downLoadIconList[i].isdownload)
            {
                downLoadIconList[i].isdownload = true;
                UrlDownLoad(downLoadIconList[i]);
                Debug.Log("1111111download" + downLoadIconList[i].userName);
                yield return new WaitForSeconds(0.5f);
            }
            i++;
        }
        downLoadIconList.Clear();
    }

    //开始下载
    private void UrlDownLoad(FriendInfoGroup _fg)
    {
        // Runs on the window's own coroutine host. A null texture is ignored, so a failed download
        // leaves the icon as it was.
        uiWindow.StartCoroutine(_fg.Co_LoadImg(_fg.url, (txt2D) =>
        {
            if (txt2D != null)
            {
                _fg.tex.mainTexture = txt2D;
                _fg.downLoadTex = txt2D;
            }
            return ;
        }));
    }
    
}

//好友信息
public class FriendInfoGroup : UIGroup
{
    public UIToggle toggle;
    public UITexture tex;
    private UILabel lbName;
    /// <summary>
    /// Kept so that DownLoadImage can reuse it without downloading again.
    /// </summary>
    public Texture downLoadTex;
    //是否已经下载
    public bool isdownload = false;

    public string id;
    public string userName;
    public string url;
    //是否是玩家
    public bool isPlyer;
    

    public override void InitGroup(GameObject _parent)
    {
        parent = _parent;
        toggle = _parent.GetComponent<UIToggle>();
        tex = _parent.GetChildControl<UITexture>("Spt_Icon");
        lbName =_parent.GetChildControl<UILabel>("Lbl_Name");
    }

    public void SetData(FaceBookFriendInfo info)
    {
        // The friend's name is used both as the label text and as userName.
        lbName.text = userName = info.name;
        url = info.iconUrl;
        id = info.id;
        isPlyer = info.isPlayer;
    }

    //加载图片
    public System.Collections.IEnumerator Co_LoadImg(string _shortUrl , Action<Texture> _onComplete)
    {
        WWW www = new WWW(_shortUrl);
        yield return www;

        // On error the method ends without calling _onComplete, so the caller never gets a
        // texture.
        if (www.error != null)
        {
            Debug.LogError("WWW download had an error:" + www.error);
            yield break;
        }


        if (www.texture != null)
        {
            _onComplete(www.texture as Texture);
            
        }

        //卸载资源缓存
        www.Dispose();

        yield break;

    }



}
