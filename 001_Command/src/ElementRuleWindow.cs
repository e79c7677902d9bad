/*
 * Displays the level rules and closes from either its own Btn_Out button or the global return
 * action, which is hooked only while the window is open.
 */
using UnityEngine;
using System.Collections.Generic;
using RenreVio;

// 关卡规则
public class ElementRuleWindow : BaseWindowWrapper<ElementRuleWindow>
{
    protected override void OnInitUIControlLogic()
    {
        base.OnInitUIControlLogic();

        // 关闭按钮
        var btn = uiPrefab.GetChildControl<UIButton>("Btn_Out");
        // Set replaces any handlers already on the button, so a repeated init leaves just one
        // Close handler.
        EventDelegate.Set(btn.onClick, Close);
    }

    #region BaseWnd

    protected override void OnPreOpen()
    {
        base.OnPreOpen();
        EventDelegate.Add(Launch.OnClickReturn, DoClose);
    }

    protected override void OnPreClose()
    {
        base.OnPreClose();
        EventDelegate.Remove(Launch.OnClickReturn, DoClose);
    }

    #endregion
}
