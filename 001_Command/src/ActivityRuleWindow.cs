/*
 * Popup that shows a rule title and text. OpenRuleWindow fills both labels before opening the
 * window. The Return handler is added before opening and removed before closing, so Return closes
 * it only while it is shown.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 规则说明 包含活动规则     
/// </summary>
public class ActivityRuleWindow : BaseWindowWrapper<ActivityRuleWindow>
{
    //公用规则
    private UIButton buttonClose;
    private UILabelEx ruleTitle;
    private UILabelEx ruleContent;

    protected override void OnInitUIControlLogic() {
        base.OnInitUIControlLogic();
        buttonClose = uiPrefab.GetChildControl<UIButton>("Btn_Out");
        // Added once during setup. The close button stays wired for the window's whole life.
        EventDelegate.Add(buttonClose.onClick, DoClose);
        ruleTitle = uiPrefab.GetChildControl<UILabelEx>("Container_Bg/Lbl_Title");
        ruleContent = uiPrefab.GetChildControl<UILabelEx>("UISv_Rule/Panel/UIGrid/Lbl_Content");
    }

    protected override void OnPreOpen() {
        base.OnPreOpen();
        EventDelegate.Add(Launch.OnClickReturn, DoClose);
    }

    protected override void OnOpen() {
        base.OnOpen();
    }

    protected override void OnPreClose() {
        base.OnPreClose();
        EventDelegate.Remove(Launch.OnClickReturn, DoClose);
    }

    protected override void OnClose() {
        base.OnClose();
    }

    public void OpenRuleWindow(string _title, string _content)
    {
        ruleTitle.text = _title;
        ruleContent.text = _content;

        // The labels are filled before opening, so the window never shows the previous text.
        DoOpen();
    }
}
