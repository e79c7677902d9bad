/*
 * Rule window for a trial: OpenWindow shows the first rule text for Nightmare and the second for
 * HideAndSeek. The window closes from its close button or from the global return action, which is
 * hooked only while the window is open.
 */
using System.Collections.Generic;
using UnityEngine;

public class TrailRuleWindow : BaseWindowWrapper<TrailRuleWindow>
{
    private UIButton closeButton;
    private UILabel content1Label;
    private UILabel content2Label;

    public void OpenWindow(TrialLevelType _trialType)
    {
        Open();

        // For any other trial type both rule texts stay hidden.
        NGUITools.SetActive(content1Label.gameObject, TrialLevelType.Nightmare == _trialType);
        NGUITools.SetActive(content2Label.gameObject, TrialLevelType.HideAndSeek == _trialType);
    }
    
    protected override void OnInitUIControlLogic()
    {
        this.closeButton = uiPrefab.GetChildControl<UIButton>("Btn_Out");
        this.content1Label = uiPrefab.GetChildControl<UILabel>("UISv_RankList/Panel/Lbl_Rule1");
        this.content2Label = uiPrefab.GetChildControl<UILabel>("UISv_RankList/Panel/Lbl_Rule2");
        EventDelegate.Set(this.closeButton.onClick, DoClose);
    }

    protected override void OnPreOpen()
    {
        base.OnPreOpen();
        // Removed again in OnPreClose so the return action does not keep closing a hidden window.
        EventDelegate.Add(Launch.OnClickReturn, DoClose);
    }

    protected override void OnPreClose()
    {
        base.OnPreClose();
        EventDelegate.Remove(Launch.OnClickReturn, DoClose);
    }
}
