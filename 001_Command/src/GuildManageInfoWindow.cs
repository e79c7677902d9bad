/*
 * Shows one guild member's icon, level and name, with buttons to promote, demote, hand over
 * leadership or remove that member, and sends the chosen job change through GuildMgr.
 * OpenManageMemberInfo must run before any button acts, because it sets viewMember and decides
 * which buttons are visible from the viewer's and the target's GuildJob. The reply handler exists
 * only between OnPreOpen and OnPreClose, so a reply can close the window only while it is open.
 */
using UnityEngine;
using RenreVio;
using c2g;

public class GuildManageInfoWindow : BaseWindowWrapper<GuildManageInfoWindow>
{
    private const int GuildModuleId = 16;

    private UIButton buttonClose;

    private UISprite playerIcon;
    private UILabelEx level;
    private UILabelEx name;

    private UIGrid buttonGrid;
    private UIButton changeToElder;
    private UIButton changeToMember;
    private UIButton changeToPresident;
    private UIButton fireMember;

    /// <summary>
    /// Set by OpenManageMemberInfo. Every button handler reads its cid or name, so it stays null
    /// until that method has run.
    /// </summary>
    private GuildMemberInfo viewMember;

    protected override void OnInitUIControlLogic()
    {
        base.OnInitUIControlLogic();
        buttonClose = uiPrefab.GetChildControl<UIButton>("Btn_Close");
        EventDelegate.Add(buttonClose.onClick, DoClose);

        playerIcon = uiPrefab.GetChildControl<UISprite>("Spt_Icon");
        level = uiPrefab.GetChildControl<UILabelEx>("Lbl_Lv");
        name = uiPrefab.GetChildControl<UILabelEx>("Lbl_Name");

        buttonGrid = uiPrefab.GetChildControl<UIGrid>("Grid");
        changeToElder = uiPrefab.GetChildControl<UIButton>("Grid/Btn_Manage1");
        changeToMember = uiPrefab.GetChildControl<UIButton>("Grid/Btn_Manage2");
        changeToPresident = uiPrefab.GetChildControl<UIButton>("Grid/Btn_Manage3");
        fireMember = uiPrefab.GetChildControl<UIButton>("Grid/Btn_Manage4");
        // Only the remove button is forced visible here. The other three buttons are switched per
        // member in OpenManageMemberInfo.
        fireMember.gameObject.SetActive(true);

        EventDelegate.Add(changeToElder.onClick, ChangeToElder);
        EventDelegate.Add(changeToMember.onClick, ChangeToMember);
        EventDelegate.Add(changeToPresident.onClick, ChangeToPresident);
        EventDelegate.Add(fireMember.onClick, FireMember);
    }

    protected override void OnPreOpen()
    {
        base.OnPreOpen();
        // Uses the same pair of numbers as the UnregisterHandler call in OnPreClose. The two calls
        // must stay matched, or the callback outlives the open window.
        Singleton<ProtolHandler>.Instance.RegisterHandler(16, 34, OnChangeMenberJob, false);
    }

    protected override void OnOpen()
    {
        base.OnOpen();
    }

    protected override void OnPreClose()
    {
        base.OnPreClose();
        Singleton<ProtolHandler>.Instance.UnregisterHandler(16, 34, OnChangeMenberJob);
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    private void ChangeToElder()
    {
        RefGuildJobInfo elderJobInfo = RefGuildJobInfo.GetGuildJobInfo(GuildMgr.jobListId[GuildJob.Elder]);
        // Promotion is sent only when the job has slots and one is free. With JobAmount 2 and
        // ElderCount 2, the limit message naming the job shows instead.
        if (Singleton<GuildMgr>.Instance.ElderCount < elderJobInfo.JobAmount &&
            elderJobInfo.JobAmount > 0)
            Singleton<GuildMgr>.Instance.Send_ChangeJob(viewMember.cid, GuildMgr.jobListId[GuildJob.Elder]);
        else
            GameMessage.ShowMessage("GuildJobLimit", elderJobInfo.JobName);
    }

    private void ChangeToMember()
    {
        Singleton<GuildMgr>.Instance.Send_ChangeJob(viewMember.cid, GuildMgr.jobListId[GuildJob.Member]);
    }

    private void ChangeToPresident()
    {
        // Handing over leadership goes through a confirmation prompt. The change is sent only from
        // the accept delegate, and cancelling does nothing.
        BaseWindowWrapper<SystemPromptWindow>.instance.OpenAndShowTooltip(GameMessage.GetLang("ChangeToPresident", viewMember.name),
            delegate()
            {
                Singleton<GuildMgr>.Instance.Send_ChangeJob(viewMember.cid, GuildMgr.jobListId[GuildJob.President]);
            },
            UnityEngineExtends.DoNothing);
    }

    private void FireMember()
    {
        BaseWindowWrapper<SystemPromptWindow>.instance.OpenAndShowTooltip(GameMessage.GetLang("FireMember", viewMember.name),
            delegate()
            {
                // Removal is sent as a job change with job id 0, not as a separate request.
                Singleton<GuildMgr>.Instance.Send_ChangeJob(viewMember.cid, 0);
            },
            UnityEngineExtends.DoNothing);
    }

    private void OnChangeMenberJob(NetworkPacket _msg)
    {
        c2g.S_ChgMemberJob.data fReceiveData = _msg.GetPacketData<c2g.S_ChgMemberJob.data>();
        // The window closes only on a successful reply; on failure it stays open on the same
        // member.
        if (fReceiveData.success == true)
        {
            DoClose();
        }
    }

    public void OpenManageMemberInfo(GuildMemberInfo _member)
    {
        // Members no longer in GuildMgr's member list are ignored, and the window stays closed.
        if (!Singleton<GuildMgr>.Instance.memberList.ContainsValue(_member))
            return;
        viewMember = _member;

        GuildJob myJob = Singleton<GuildMgr>.Instance.memberInfo.jobInfo.GuildJob;
        GuildJob viewJob = viewMember.jobInfo.GuildJob;
        // Promote and demote appear only for a President viewer, and only toward the other rank.
        // For example, a President viewing an Elder sees demote but not promote.
        changeToPresident.gameObject.SetActive(myJob == GuildJob.President);
        changeToElder.gameObject.SetActive(myJob == GuildJob.President && viewJob == GuildJob.Member);
        changeToMember.gameObject.SetActive(myJob == GuildJob.President && viewJob == GuildJob.Elder);
        // Requests a grid re-layout so the hidden buttons leave no gaps.
        buttonGrid.repositionNow = true;

        RefIcon.SetSprite(playerIcon, viewMember.icon);
        level.text = viewMember.lv.ToString();
        name.text = viewMember.name;

        DoOpen();
    }
}
