/*
 * Drives one achievement row in the achievement list. InitGroup binds the row's labels, buttons
 * and reward table and hides the optional parts. SetData resets the row and then shows the parts
 * that fit the achievement's state: claim button, progress text or go button. It also renames the
 * row so the parent table's alphabetic sort puts claimable rows first. Pressing the claim button
 * sends a pick-up request and sets a flag. While the flag is set, hide requests are ignored, so
 * the row's disappear animation alone decides when it hides.
 */
using System.Collections.Generic;
using UnityEngine;
using core;
using System.Collections;
using c2g;

public class AchieveUIGroup : UIGroup
{
    private UILabelEx lbl_Name;
    private UISprite spt_Icon;
    private UILabelEx lbl_Content;
    private UILabelEx lbl_Now;
    private UIButtonEx btn_Go;
    public UIButtonEx btn_Get;
    private UISprite spt_Finish;
    private UILabelEx lbl_WinRage;
    private UILabelEx lbl_ChallengeNum;

    /// <summary>
    /// Reward item views kept between SetData calls and filled by TaskRewardUtilty by reference.
    /// </summary>
    private Dictionary<int, ItemGroup> rewards = new Dictionary<int, ItemGroup>();
    ShareRewardWindow shareRewardWindow = new ShareRewardWindow();

    /// <summary>
    /// Prize id of the rewards currently shown. It starts at 0, so the first non-zero prize id
    /// triggers a rebuild.
    /// </summary>
    private int curPrizeID;
    private UITable rewardContainer;
    public TaskUIGroup taskUIGroup;
    /// <summary>
    /// Set once a claim request is sent and cleared when the disappear animation ends. While it is
    /// set, SetActive(false) does nothing and the row keeps sort prefix 0.
    /// </summary>
    private bool bGetRwdButtonClicked;
    private IThirdPlatform thridPlatform;

    public override void InitGroup(GameObject _parent)
    {
        base.InitGroup(_parent);
        lbl_Name = _parent.GetChildControl<UILabelEx>("Prefab_Achieve/Lbl_Name");
        spt_Icon = _parent.GetChildControl<UISprite>("Prefab_Achieve/Spt_Icon");
        lbl_Content = _parent.GetChildControl<UILabelEx>("Prefab_Achieve/Lbl_Content");
        lbl_Now = _parent.GetChildControl<UILabelEx>("Prefab_Achieve/Lbl_Now");
        btn_Go = _parent.GetChildControl<UIButtonEx>("Prefab_Achieve/Btn_Go");
        btn_Get = _parent.GetChildControl<UIButtonEx>("Prefab_Achieve/Btn_Get");
        spt_Finish = _parent.GetChildControl<UISprite>("Prefab_Achieve/Spt_Finish");
        btn_Go.gameObject.SetActive(false);
        btn_Get.gameObject.SetActive(false);
        btn_Go.gameObject.SetActive(false);
        lbl_WinRage = _parent.GetChildControl<UILabelEx>("Prefab_Achieve/Lbl_Win");
        lbl_ChallengeNum = _parent.GetChildControl<UILabelEx>("Prefab_Achieve/Lbl_WinNum");
        NGUITools.SetActive(lbl_WinRage.gameObject, false);
        NGUITools.SetActive(lbl_ChallengeNum.gameObject, false);
        rewardContainer = _parent.GetChildControl<UITable>("Prefab_Achieve/Reward");
        if (Singleton<VersionMgr>.Instance.enFaceBook)
        {
            MissionAndAchieveWindow.instance.SetFaceBookLike(false);
            MissionAndAchieveWindow.instance.SetFaceBookBind(false);
        }
        parent.SetActive(true);
    }

    private void OnGetPrize(int achieveID)
    {
        AchievementInfo data;
        // The achievement must be known and must carry a non-zero prize sid. Otherwise the click
        // is logged and no request is sent.
        if(!Singleton<AchivementMgr>.Instance.achieves.TryGetValue(achieveID,out data))
        {
            Debug.LogError("OnGetPrize not exist achieveID: " + achieveID);
            return;
        }
        if (data.prizeSid == 0)
        {
            Debug.LogError("OnGetPrize not prizeSid = 0, achieveID: " + achieveID);
            return;
        }
        Singleton<AchivementMgr>.Instance.C024c_PickUpAchievePrize(data.prizeSid);
        bGetRwdButtonClicked = true;
    }

    public void SetData(AchievementInfo data)
    {
        lbl_Name.text = data.title;
        lbl_Content.text = data.description;
        lbl_Now.text = data.processInfo;
        RefIcon.SetSprite(spt_Icon, data.refData.Icon);

        // Every optional part is hidden first, so a row reused for another state shows nothing
        // left over from the last call.
        lbl_Now.gameObject.SetActive(false);
        if (Singleton<VersionMgr>.Instance.enFaceBook)
        {
            btn_Go.gameObject.SetActive(false);
        }
        btn_Get.gameObject.SetActive(false);
        spt_Finish.gameObject.SetActive(false);
        NGUITools.SetActive(lbl_WinRage.gameObject, false);
        NGUITools.SetActive(lbl_ChallengeNum.gameObject, false);

        int jump = 1;

        switch (data.indexState)
        {
            // A received achievement is normally hidden straight away. Right after this row's own
            // claim, it plays the disappear animation instead.
            case TaskStateType.Recieved:
                if (!bGetRwdButtonClicked)
                {
                    SetActive(false);
                }
                else
                {
                    CoDelegator.Coroutine(DispearGroup(parent));
                }
                break;
            case TaskStateType.Reach:
                // Set replaces any handler left from an earlier SetData, so one click sends one
                // request.
                btn_Get.gameObject.SetActive(true);
                EventDelegate.Set(btn_Get.onClick, (() =>
                {
                    OnGetPrize(data.refData.ID);
                }));
                jump = 0;
                break;
            case TaskStateType.UnReach:
                lbl_Now.gameObject.SetActive(true);
                jump = 1;
                // For this achievement, the progress line is replaced by the win-rate and
                // challenge-count labels.
                if (data.refData != null && data.refData.AchieveName == Achievement.StrongestKing)
                {
                    lbl_Now.gameObject.SetActive(false);
                    NGUITools.SetActive(lbl_WinRage.gameObject, true);
                    NGUITools.SetActive(lbl_ChallengeNum.gameObject, true);
                    lbl_WinRage.text = data.processInfo;
                    lbl_ChallengeNum.text = data.challengeTimes;
                }
                // The go button appears only for the three binding kinds and only when the
                // VersionMgr.enFaceBook flag is on. The click handler is set in every unreached
                // case, but it is only reachable when the button is visible.
                if (Singleton<VersionMgr>.Instance.enFaceBook)
                {
                    switch (data.refData.AchieveName)
                    {
                        case Achievement.FacebookBinding:
                            btn_Go.gameObject.SetActive(true);
                            break;
                        case Achievement.FBBinding:
                            btn_Go.gameObject.SetActive(true);
                            break;
                        case Achievement.GTABinding:
                            btn_Go.gameObject.SetActive(true);
                            break;
                    }
                }
                EventDelegate.Set(btn_Go.onClick, (() =>
                {
                    OnGoto(data);
                }));
                break;
        }

        // A row whose claim is in flight keeps prefix 0, so it does not jump to another place
        // during its animation.
        if (bGetRwdButtonClicked)
        {
            jump = 0;
        }
        // Sort key "jump_SortID", zero-padded to 10 digits, so that text order matches number
        // order under the table's alphabetic sort. For example, SortID 42 gives "0_0000000042"
        // when claimable and "1_0000000042" otherwise, so every claimable row sorts before every
        // other row.
        parent.name = string.Format("{0}_{1:D10}", jump, data.refData.SortID);

        // Rewards are rebuilt only when the prize changes, so repeated refreshes of the same
        // achievement reuse the existing item views.
        if (curPrizeID != data.prizeId)
        {
            curPrizeID = data.prizeId;
            TaskRewardUtilty.SetTaskRewardData(rewardContainer, curPrizeID, ref rewards, false);
        }

        // A failed show condition hides the row after it has been filled, unless a claim is in
        // flight.
        if(!data.CheckShowCondition())
        {
            SetActive(false);
        }
    }

    public void SetActive(bool isActive)
    {
        //获取奖励时对UI显示不进行操作，由动画完成回调函数处理
        if (bGetRwdButtonClicked && isActive == false)
        {
            return;
        }
        parent.SetActive(isActive);
    }

    /// <summary>
    /// Resets the row's tweens and waits one frame before starting them, so the animation starts
    /// from its reset state. When the tweens finish, it asks the parent table to reposition, clears
    /// the claim flag and only then hides the row. Clearing the flag first is what lets that last
    /// SetActive(false) take effect.
    /// </summary>
    IEnumerator DispearGroup(GameObject _itemGO)
    {
        btn_Get.gameObject.SetActive(true);
        if (null == _itemGO)
        {
            yield break;
        }
        _itemGO.ResetTween(true);
        yield return null;
        _itemGO.BeginTween(true, true);
        _itemGO.SetActive(true);
        _itemGO.TweenFinishAction(true, () =>
        {
            _itemGO.ResetTween(true);
            UITable table = _itemGO.transform.parent.GetComponent<UITable>();
            if (null != table)
            {
                table.repositionNow = true;
            }
            bGetRwdButtonClicked = false;
            SetActive(false);
        });
    }

    /// <summary>
    /// Each binding kind sends its own config key to ThirdPlatformMgr and sets a window flag. For
    /// the first kind with no bind info yet, a prompt is shown, and its confirm action sends the
    /// binding key.
    /// </summary>
    private void OnGoto(AchievementInfo data)
    {
        switch (data.refData.AchieveName)
        {
            case Achievement.FacebookBinding://facebook绑定
                if (Singleton<PlayerInforMgr>.Instance.facebookBindInfo != null)
                {
                    Singleton<ThirdPlatformMgr>.Instance.getSDKConfig("15_6");
                    MissionAndAchieveWindow.instance.SetFaceBookLike(true);
                }
                else
                    SystemPromptWindow.instance.OpenAndShowTooltip(GameMessage.GetLang("BindFacebookNotice"),
                        () => { Singleton<ThirdPlatformMgr>.Instance.getSDKConfig("15_4"); },
                        SystemPromptWindow.instance.DoClose);
                break;
            case Achievement.FBBinding: //bind fb
                Singleton<ThirdPlatformMgr>.Instance.getSDKConfig("15_4");
                MissionAndAchieveWindow.instance.SetFaceBookBind(true);
                break;
            case Achievement.GTABinding: //bind gta
                Singleton<ThirdPlatformMgr>.Instance.getSDKConfig("15_5");
                MissionAndAchieveWindow.instance.SetFaceBookBind(true);
                break;

        }
    }
    
}
