/*
 * Shows the current leader's icon and up to three other team members as clickable slots, and
 * clicking a slot sends a switch-leader request carrying that member's sid. SelectLeaderProxy
 * builds one TeamMemberProxy per slot when it is constructed. Each SetData call hides every slot
 * first and then fills slots from the given sid list.
 */
using System.Collections.Generic;
using c2g;
using core;
using System.Linq;
using UnityEngine;

public class SelectLeaderProxy
{
    /// <summary>
    /// Slots are built for i = 1 to MaxTeam - 1, so a value of 4 gives three member slots, People1
    /// to People3; the leader icon is separate.
    /// </summary>
    private const int MaxTeam = 4;

    private GameObject go;
    private UISprite sptCurLeader;
    private List<TeamMemberProxy> proxyList = new List<TeamMemberProxy>();

    public SelectLeaderProxy(GameObject _go)
    {
        go = _go;
        proxyList.Clear();

        sptCurLeader = _go.GetChildControl<UISprite>("Btn_Tab/Spt_Icon");

        for(int i = 1;i < MaxTeam;i++)
        {
            TeamMemberProxy ret = new TeamMemberProxy(_go.GetChildControl<Transform>(string.Format("Select/People{0}", i)).gameObject);
            proxyList.Add(ret);
        }
    }

    public void Show(bool isShow)
    {
        go.gameObject.SetActive(isShow);
    }

    public void SetData(int leaderFightSid, List<int> fightSidList)
    {
        BaseFightObj leaderObj = ObjectControlMgr.Instance.GetObject(leaderFightSid);
        if(leaderObj != null)
        {
            RefIcon.SetSprite(sptCurLeader, leaderObj.cardId);
        }
        

        for(int i = 0;i < proxyList.Count;i++)
        {
            TeamMemberProxy temp = proxyList[i];
            temp.Hide();
        }

        // Only the first min(list count, slot count) sids are used: with five sids and three
        // slots, sids 0..2 fill slots 0..2. A sid whose object is not found leaves its own slot
        // hidden, and later sids do not shift up into it.
        for(int j = 0, maxJ = Mathf.Min(fightSidList.Count, proxyList.Count);j < maxJ;j++)
        {
            int curFightSid = fightSidList[j];
            BaseFightObj curObj = ObjectControlMgr.Instance.GetObject(curFightSid);
            if(curObj == null)
            {
                continue;
            }

            TeamMemberProxy temp = proxyList[j];
            temp.SetData(curObj.cardId, curObj.sid);
            
        }
    }
}

public class TeamMemberProxy
{
    private GameObject go;
    private UIButton btnClick;
    private UISprite sptIcon;
    /// <summary>
    /// Stored by SetData; OnClick sends whatever sid was stored last.
    /// </summary>
    private int sid;

    public TeamMemberProxy(GameObject _go)
    {
        go = _go;
        btnClick = go.GetComponent<UIButton>();
        sptIcon = go.GetChildControl<UISprite>("Spt_Icon");

        EventDelegate.Add(btnClick.onClick, OnClick);
    }

    public void SetData(int _cardId, int _sid)
    {
        go.SetActive(true);
        sid = _sid;
        RefIcon.SetSprite(sptIcon, _cardId);
    }

    public void Hide()
    {
        go.SetActive(false);
    }

    void OnClick()
    {
        Req.SendMsg(ReqType.ReqSwitchLeader, sid);
    }

}
