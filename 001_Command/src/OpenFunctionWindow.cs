/*
 * Asks the player to confirm a purchase. OpenFunctionTips fills the title and cost, stores the
 * callback and opens the window; pressing the button closes the window first and then runs the
 * callback.
 */
using UnityEngine;


// 购买功能开启窗口
public class OpenFunctionWindow : BaseWindowWrapper<OpenFunctionWindow>
{
    UIButton open;
    UILabelEx cost;
    UILabelEx title;

    EventDelegate.Callback confirm;

    protected override void OnInitUIControlLogic()
    {
        base.OnInitUIControlLogic();
        open = uiPrefab.GetChildControl<UIButton>("Btn_Sure");

        EventDelegate.Add(open.onClick, Confirm);

        cost = uiPrefab.GetChildControl<UILabelEx>("Lbl_Cost");

        title = uiPrefab.GetChildControl<UILabelEx>("Lbl_Title");
    }


    protected override void OnPreOpen()
    {
        base.OnPreOpen();
    }

    protected override void OnOpen()
    {
        base.OnOpen();
    }

    protected override void OnPreClose()
    {
        base.OnPreClose();
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    void Confirm()
    {
        DoClose();

        if (confirm != null)
        {
            confirm();
        }
    }

    /// <summary>
    /// 提示花费
    /// </summary>
    /// <param name="_cost"></param>
    /// <param name="_count"></param>
    /// <param name="_title"></param>
    public void OpenFunctionTips(int _cost, int _count , string _title, EventDelegate.Callback _call )
    {
        title.text = _title;
        cost.text = _cost.ToString();
        // The button is enabled only when the held amount covers the cost. A cost of 50 with 30
        // held leaves it disabled.
        open.isEnabled = _count >= _cost;

        // Replaces any callback left from an earlier opening.
        confirm = _call;

        DoOpen();
    }
}
