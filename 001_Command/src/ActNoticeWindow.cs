using System;
using core.ProtoEnum;
using UnityEngine;

/// <summary>
/// The activity notice that pops up on the main screen: the first running activity that the
/// notice table (RefActNotice, by act_ID) announces, with its picture; "go" opens the activity
/// window on that activity's tab (ActivityWindow reads actNoticeWindowShowType).
/// </summary>
public class ActNoticeWindow : BaseWindowWrapper<ActNoticeWindow>
{
    public ActNoticeType actNoticeWindowShowType = ActNoticeType.None;

    private UITexture texNotice;
    private UILabelEx lblContent;
    private UIButton btnGo;
    private UIButton btnClose;
    private ActNoticeMessage noticeMessage = new ActNoticeMessage();

    protected override void OnInitUIControlLogic()
    {
        base.OnInitUIControlLogic();
        texNotice = uiPrefab.GetChildControl<UITexture>("Tex_Notice");
        lblContent = uiPrefab.GetChildControl<UILabelEx>("Lbl_Content");
        btnGo = uiPrefab.GetChildControl<UIButton>("Btn_Go");
        btnClose = uiPrefab.GetChildControl<UIButton>("Btn_Close");
        EventDelegate.Set(btnGo.onClick, OnGo);
        EventDelegate.Set(btnClose.onClick, OnClose_Click);
    }

    /// <summary>
    /// Picks the notice to show and opens; with no running activity announced, nothing opens.
    /// </summary>
    public void SetType()
    {
        actNoticeWindowShowType = ActNoticeType.None;
        foreach (RefActNotice notice in Singleton<RefDataMgr>.Instance.actNotice.Values)
        {
            ActNoticeType type;
            if (!Enum.IsDefined(typeof(ActNoticeType), notice.act_ID))
            {
                continue;
            }
            type = (ActNoticeType)Enum.Parse(typeof(ActNoticeType), notice.act_ID);
            ActivityType activity = (ActivityType)Enum.Parse(typeof(ActivityType), notice.act_ID);
            if (type == ActNoticeType.None || Singleton<ActivityMgr>.Instance.GetIconShowType(activity) == IconShowType.HIDE)
            {
                continue;
            }
            actNoticeWindowShowType = type;
            lblContent.text = GameMessage.GetLang(notice.key);
            if (!string.IsNullOrEmpty(notice.pic_url))
            {
                uiWindow.StartCoroutine(noticeMessage.Co_LoadImg(notice.pic_url, (Texture _tex) => { texNotice.mainTexture = _tex; }));
            }
            DoOpen();
            return;
        }
    }

    private void OnGo()
    {
        DoClose();
        DefaultOpen.OnOpenActivities();
    }

    private void OnClose_Click()
    {
        actNoticeWindowShowType = ActNoticeType.None;
        DoClose();
    }
}
