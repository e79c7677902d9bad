/*
 * Builds a scrollable help list from every entry in RefHelpSystem.helpsystem once, when the
 * window's controls are set up, cloning one row per entry from a template under the table. Entries
 * whose isLable is "0" become clickable rows that open RuleWindow with their localized title and
 * content; the others become plain headings with the button hidden. The up and down arrows move
 * the scroll bar by one page's share of the overflow, and each scroll bar change recounts the rows
 * to decide which arrows to show.
 */
using System;
using UnityEngine;

public class HelpSysWindow : BaseWindowWrapper<HelpSysWindow>
{
    private UIButton closeButton;
    private UILabel title;
    private UIPanel markPanel;
    private static GameObject checkButton;
    private UITable markTable;
    private UIScrollBar scrollBar;
    private UIButton btnNext;
    private UIButton btnPre;
    private int totalTitleNum;//总说明条数
    private int onePageTitleNum = 8;//一页显示条目数



    protected override void OnInitUIControlLogic()
    {
        base.OnInitUIControlLogic();
        markPanel = uiPrefab.GetChildControl<UIPanel>("UISv_Button/Panel");
        markTable = markPanel.gameObject.GetComponentInChildrenFast<UITable>();
        subUIPanels.Add(markPanel);
        checkButton = uiPrefab.GetChildControl<Transform>("UISv_Button/Prefab_Temp").gameObject;
        closeButton = uiPrefab.GetChildControl<UIButton>("Btn_Out");
        title = uiPrefab.GetChildControl<UILabel>("Container_Bg/Lbl_Title");

        scrollBar = uiPrefab.GetChildControl<UIScrollBar>("UISv_Button/Prefab_ScrollBar");

        btnNext = uiPrefab.GetChildControl<UIButton>("UISv_Button/Btn_Down");
        btnPre = uiPrefab.GetChildControl<UIButton>("UISv_Button/Btn_Up");
        int num = 0;

        title.text = GameMessage.GetLang("SysHelp");

        foreach (var v in RefHelpSystem.helpsystem.Values)
        {
            HelpGroup newshopjob = new HelpGroup();
            newshopjob.Init(NGUITools.AddChild(markTable.gameObject, checkButton));
            // Each cloned row is named by its zero-based position in the order the dictionary
            // values are enumerated.
            newshopjob.parent.name = (num.ToString());
            num++;

            newshopjob.infoTitle = v.Title;
            // Only entries with isLable exactly "0" store infoContent; headings leave it null and
            // hide the button, so Turn cannot be reached from them by a click.
            if (v.isLable == "0")
            {
                newshopjob.helpNameOnOpen.text = GameMessage.GetLang(v.Title);
                newshopjob.infoContent = v.Content;
            }
            else
            {
                newshopjob.helpName.text = GameMessage.GetLang(v.Title);
                newshopjob.button.SetActive(false);
            }
        }

        EventDelegate.Set(closeButton.onClick, Close);
        EventDelegate.Set(scrollBar.onChange, OnScorllBarChange);
        EventDelegate.Set(btnNext.onClick, OnNextClick);
        EventDelegate.Set(btnPre.onClick, OnPreClick);

        // Asks the table to lay out the new rows on its next update rather than at once.
        markTable.repositionNow = true;
    }

    private void OnScorllBarChange()
    {
        RefreshArrowState();
    }

    private void RefreshArrowState()
    {
        // The count comes from the table's children on every call, so headings count as rows too.
        totalTitleNum = markTable.children.Count;
        if (totalTitleNum <= onePageTitleNum)
        {
            btnPre.gameObject.SetActive(false);
            btnNext.gameObject.SetActive(false);
        }
        else
        {
            // Each arrow hides only at its exact end: Pre at value 0, Next at value 1.
            btnPre.gameObject.SetActive(!(scrollBar.value == 0));
            btnNext.gameObject.SetActive(!(scrollBar.value == 1));
        }
    }

    private void OnNextClick()
    {
        // Each click moves one page's share of the scrollable range. With 20 rows and 8 per page,
        // the step is 8 / 12 ≈ 0.667, so from 0 the value goes to 0.667 and then clamps at 1. The
        // step uses totalTitleNum from the last scroll bar change.
        float rmdValue = onePageTitleNum / (float)(totalTitleNum - onePageTitleNum);
        float toValue = Math.Min(rmdValue + scrollBar.value,1f);
        scrollBar.value = toValue;
    }

    private void OnPreClick()
    {
        float rmdValue = onePageTitleNum / (float)(totalTitleNum-onePageTitleNum);
        // Mirrors OnNextClick, stepping back by the same amount and clamping at 0.
        float toValue = Math.Max(scrollBar.value - rmdValue, 0);
        scrollBar.value = toValue;
    }
    /// <summary>
    /// Wraps one cloned help row: a heading label, a clickable button with its own label, and the
    /// title and content keys used to open the rule view.
    /// </summary>
    public class HelpGroup : UIGroup
    {
        public UILabelEx helpName;
        public UILabelEx helpNameOnOpen;
        public GameObject button;
        public string infoContent;
        public string infoTitle;
        public UIButton clickButton;


        public void Init(GameObject _parent)
        {
            base.InitGroup(_parent);
            helpName = _parent.GetChildControl<UILabelEx>("Lbl_Title");
            helpNameOnOpen = _parent.GetChildControl<UILabelEx>("Btn_Temp/Lbl_Content");
            button = _parent.GetChildControl<Transform>("Btn_Temp").gameObject;
            clickButton = _parent.GetChildControl<UIButton>("Btn_Temp");
            EventDelegate.Set(clickButton.onClick, Turn);
        
        }

        public void Turn()
        {
            BaseWindowWrapper<RuleWindow>.instance.OpenAndShowRule(GameMessage.GetLang(this.infoTitle), GameMessage.GetLang(this.infoContent));
        }
    }

}
