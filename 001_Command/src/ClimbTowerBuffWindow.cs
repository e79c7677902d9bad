/*
 * Shows a climb-tower buff pick: three choice slots filled from the endless level's buff list for
 * a star count, and held-buff slots filled from the player's progress. OpenWindow stores the star
 * count and level id before DoOpen, so OnOpen can read them. OnOpen registers a handler for
 * network message (5, 69), and OnClose removes it. When the server replies, the chosen buff moves
 * to the next free held slot and the other choices are hidden. SelectProxy wraps one held-buff
 * sprite slot.
 */
using System.Collections.Generic;
using UnityEngine;

public class ClimbTowerBuffWindow : BaseWindowWrapper<ClimbTowerBuffWindow>
{
    /// <summary>
    /// Choice slots, bound to controls Btn_Buff1 to Btn_Buff3.
    /// </summary>
    WaitSelectProxy[] waitProxyList = new WaitSelectProxy[3];
    /// <summary>
    /// Held slots, bound to Spt_selectBuff1 to Spt_selectBuff4. OnOpen fills at most three of them,
    /// so the fourth is used only as a move target when three buffs are already held.
    /// </summary>
    SelectProxy[] selectProxyList = new SelectProxy[4];
    UISprite sptBg;
    int star;
    int endlessId;

    /// <summary>
    /// Count of held buffs shown, capped at 3. It is also the index of the held slot that the
    /// chosen buff moves to.
    /// </summary>
    int curBuffNum;

    protected override void OnInitUIControlLogic()
    {
        sptBg = uiPrefab.GetChildControl<UISprite>("Spt_Bg");

        int len = waitProxyList.Length;
        for(int idx = 0; idx < len; idx++)
        {
            waitProxyList[idx] = new WaitSelectProxy(uiPrefab.GetChildControl<Transform>("Btn_Buff" + (idx + 1)).gameObject);
        }

        len = selectProxyList.Length;
        for(int idx = 0; idx < len; idx++)
        {
            selectProxyList[idx] = new SelectProxy(uiPrefab.GetChildControl<Transform>("Spt_selectBuff" + (idx + 1)).gameObject);
        }
    }

    protected override void OnOpen()
    {
        base.OnOpen();

        Singleton<ProtolHandler>.Instance.RegisterHandler(5, 69, new ProtolHandler.NetMessageHandler(OnSelectFightReward), false);

        int selectcount = waitProxyList.Length;
        for(int idx = 0; idx < selectcount; idx++)
        {
            // All slots are cleared before filling so icons from an earlier opening don't stay
            // visible.
            waitProxyList[idx].Clear();
        }

        selectcount = selectProxyList.Length;
        for (int idx = 0; idx < selectcount; idx++)
        {
            selectProxyList[idx].Clear();
        }


        RefEndlessLevel levelRef = RefEndlessLevel.GetRef(endlessId);

        if(levelRef == null)
        {
            // With no level data, the slots stay cleared, and the background and model stay as
            // they were.
            return;
        }

        List<RefEndlessStarSkill> list = levelRef.GetBuffList(star);
        int count = list.Count;
        for(int idx = 0; idx < count; idx++)
        {
            waitProxyList[idx].SetData(endlessId, list[idx]);
        }

        // For example, with five held buff ids only the first three are drawn, and curBuffNum
        // becomes 3.
        curBuffNum = Mathf.Min(Singleton<EndlessLevelMgr>.Instance.progressInfo.buffIds.Count, 3);
        for (int idx = 0; idx < curBuffNum; idx++)
        {
            int refResId = Singleton<EndlessLevelMgr>.Instance.progressInfo.buffIds[idx];
            selectProxyList[idx].SetData(refResId);
        }
      
        this.sptBg.gameObject.SetActive(true);

        GetModel().SetActive(true);
    }

    protected override void OnClose()
    {
        base.OnClose();

        Singleton<ProtolHandler>.Instance.UnregisterHandler(5, 69, new ProtolHandler.NetMessageHandler(OnSelectFightReward));
    }

    private void OnSelectFightReward(RenreVio.NetworkPacket _msg)
    {
        c2g.S_SelectFightReward.data msgdata = _msg.GetPacketData<c2g.S_SelectFightReward.data>();

        int resultID = msgdata.buffId;

        this.sptBg.gameObject.SetActive(false);

        GetModel().SetActive(false);

        for (int idx = 0; idx < waitProxyList.Length; idx++)
        {
            // For example, if the reply's buffId equals the ID of the second choice, that choice
            // moves and the first and third are cleared.
            if(waitProxyList[idx].refStarSkill.ID == resultID)
            {
                waitProxyList[idx].MoveTo(selectProxyList[curBuffNum].GetPosition());
            }else
            {
                waitProxyList[idx].Clear();
            }
        }
    }

    public void OpenWindow(int _star, int _endlessId)
    {
        // These must be set before DoOpen, because OnOpen reads them.
        star = _star;
        endlessId = _endlessId;
        DoOpen();
    }
}

public class SelectProxy
{
    GameObject go;

    UISprite sptBg;
    UISprite sptIcon;

    public SelectProxy(GameObject _go)
    {
        go = _go;

        sptBg = go.GetComponent<UISprite>();
        sptIcon = go.GetChildControl<UISprite>("Spt_Icon");
    }

    public void SetData(int selectId)
    {
        RefEndlessStarSkill skill = RefEndlessStarSkill.GetRef(selectId);

        // An unknown id hides the slot rather than leaving old icons showing.
        if(skill == null)
        {
            Clear();
            return;
        }

        go.gameObject.SetActive(true);
        RefIcon.SetSprite(sptBg, skill.GetBgIconId());
        RefIcon.SetSprite(sptIcon, skill.GetIconId());
    }

    public void Clear()
    {
        go.gameObject.SetActive(false);
    }

    public Vector3 GetPosition()
    {
        return go.transform.localPosition;
    }
}
