using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The invite code: the player's own code and how often it was used, a field to use a friend's
/// code, and a row per invite reward of the table, taken once accepted and open to accept while
/// the server lists it available.
/// </summary>
public class ActivityCallFriend : ActivityRewardPanel
{
    private UIInput inputCode;
    private UILabelEx lblCode;

    protected override int[] Replies
    {
        get { return new int[] { 2, 43, 2, 45 }; }
    }

    protected override void OnInitUIControlLogic()
    {
        base.OnInitUIControlLogic();
        lblCode = uiPrefab.GetChildControl<UILabelEx>("Lbl_Code");
        inputCode = uiPrefab.GetChildControl<UIInput>("Input_Code");
        EventDelegate.Set(uiPrefab.GetChildControl<UIButton>("Btn_Use").onClick, OnUseCode);
    }

    protected override void OnPreOpen()
    {
        base.OnPreOpen();
        Singleton<CallFriendMgr>.Instance.Send_EntertainCode();
    }

    private void OnUseCode()
    {
        if (!string.IsNullOrEmpty(inputCode.value))
            Singleton<CallFriendMgr>.Instance.Send_UseEntertainCode(inputCode.value);
    }

    protected override void Refresh()
    {
        base.Refresh();
        CallFriendMgr mgr = Singleton<CallFriendMgr>.Instance;
        List<Row> rows = new List<Row>();
        List<int> ids = new List<int>(RefEntertainCodePrize.entertaincodeprize.Keys);
        ids.Sort();
        foreach (int id in ids)
        {
            RefEntertainCodePrize prize = RefEntertainCodePrize.entertaincodeprize[id];
            core.EntertainInfo.data got = mgr.rewardList.Find(delegate(core.EntertainInfo.data e) { return e.refId == id; });
            Row row = new Row();
            row.text = prize.GetName();
            row.rewards = RefReward.GetRewardList(prize.PrizeId);
            row.status = got == null ? FetchStatus.Cannot : (got.available ? FetchStatus.Can : FetchStatus.Fetched);
            row.claim = delegate() { mgr.Send_AcceptEntertainPrize(id); };
            rows.Add(row);
        }
        string uses = string.Format("{0}/{1}  {2}/{3}", mgr.useNum, RefEntertainCodePrize.GetNormalLimit(), mgr.lvTenUseNum, RefEntertainCodePrize.GetLevelTenLimit());
        lblCode.text = mgr.code;
        Show("$Win_Activity_CallFriend", string.Empty, uses, rows);
    }
}
