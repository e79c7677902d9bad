/*
 * Rule popup for the recycle screens: it holds four rule labels, one per recycle type, and
 * OpenWindow shows only the matching one before opening. Both the close button and the return hook
 * close it.
 */
using System.Collections.Generic;
using UnityEngine;

public class RecyleRuleWindow : BaseWindowWrapper<RecyleRuleWindow>
{

    private UIButton btnClose;
    private UILabelEx lblRule_Melt;
    private UILabelEx lblRule_Recast;
    private UILabelEx lblRule_Sell;
    private UILabelEx lblRule_Merge;

    protected override void OnInitUIControlLogic()
    {
        base.OnInitUIControlLogic();
        btnClose = uiPrefab.GetChildControl<UIButton>("Btn_Out");
        EventDelegate.Set(btnClose.onClick, Close);

        lblRule_Melt = uiPrefab.GetChildControl<UILabelEx>("Lbl_SoulRule");

        lblRule_Recast = uiPrefab.GetChildControl<UILabelEx>("Lbl_ReliveRule");

        lblRule_Sell = uiPrefab.GetChildControl<UILabelEx>("Lbl_SellRule");

        lblRule_Merge = uiPrefab.GetChildControl<UILabelEx>("Lbl_MergeRule");
    }


    protected override void OnPreOpen()
    {
        base.OnPreOpen();
        // Paired with the removal in OnPreClose, so the return hook closes this window only while
        // it is open.
        EventDelegate.Add(Launch.OnClickReturn, DoClose);
    }

    protected override void OnPreClose()
    {
        base.OnPreClose();
        EventDelegate.Remove(Launch.OnClickReturn, DoClose);
    }


    public void OpenWindow(Recyle_Type _type)
    {
        // All labels are hidden first, so a type without a case opens the window with no rule
        // text.
        lblRule_Melt.SetActive(false);
        lblRule_Recast.SetActive(false);
        lblRule_Sell.SetActive(false);
        lblRule_Merge.SetActive(false);

        switch (_type)
        {
            case Recyle_Type.Melt:
                lblRule_Melt.SetActive(true);
                break;
            case Recyle_Type.Recast:
                lblRule_Recast.SetActive(true);
                break;
            case Recyle_Type.Sell:
                lblRule_Sell.SetActive(true);
                break;
            case Recyle_Type.Merge:
                lblRule_Merge.SetActive(true);
                break;
            default:
                break;
        }

        DoOpen();
    }
}
