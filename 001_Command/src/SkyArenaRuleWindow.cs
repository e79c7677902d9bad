/*
 * Displays a rules panel. It closes via Btn_Out, or via the Launch return event, which is hooked
 * only between OnPreOpen and OnPreClose.
 */
using System.Collections.Generic;
using UnityEngine;

public class SkyArenaRuleWindow : BaseWindowWrapper<SkyArenaRuleWindow>
{
    UIButton closeButton;

    protected override void OnInitUIControlLogic()
    {
        base.OnInitUIControlLogic();

        closeButton = uiPrefab.GetChildControl<UIButton>("Btn_Out");
        EventDelegate.Set(closeButton.onClick, Close);
    }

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
}
