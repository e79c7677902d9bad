/*
 * A popup that shows a rule title and scrollable rule text, filled either from localisation keys
 * built from a RuleType or from strings the caller passes in.
 */
using UnityEngine;

public class RuleWindow : BaseWindowWrapper<RuleWindow>
{
    UILabelEx lblTitle;
    UILabelEx lblRule;
    UIPanel txtPanel;
    UIScrollViewEx scrollView;

    protected override void OnInitUIControlLogic()
    {
        base.OnInitUIControlLogic();

        UIButton btnOut = uiPrefab.GetChildControl<UIButton>("Btn_Out");
        EventDelegate.Set(btnOut.onClick, Close);

        lblTitle = uiPrefab.GetChildControl<UILabelEx>("Container_Bg/Lbl_RuleTitle");
        lblRule = uiPrefab.GetChildControl<UILabelEx>("UISv_RankList/Panel/Lbl_Rule");
        txtPanel = uiPrefab.GetChildControl<UIPanel>("UISv_RankListPanel");
        
        scrollView = uiPrefab.GetChildControl<UIScrollViewEx>("UISv_RankList/Panel");

        // The text panel is added to the base window's sub-panel list.
        subUIPanels.Add(txtPanel);

    }

    protected override void OnOpen()
    {
        base.OnOpen();

        // Resetting the scroll position on each open makes long rule text start at the top.
        scrollView.ResetPosition();
    }

    public void OpenWindow(RuleType _type)
    {
        // The keys are built from the enum member name: a member N gives "Rule_N_Title" and
        // "Rule_N_Content".
        string key = string.Format("Rule_{0}_Title", _type.ToString());
        lblTitle.text = GameMessage.GetLang(key);

        key = string.Format("Rule_{0}_Content", _type.ToString());
        lblRule.text = GameMessage.GetLang(key);
        DoOpen();
    }

    /// <summary>
    /// Shows a title and rule text the caller already has (the help screen's entries).
    /// </summary>
    public void OpenAndShowRule(string _title, string _content)
    {
        lblTitle.text = _title;
        lblRule.text = _content;
        DoOpen();
    }
}
