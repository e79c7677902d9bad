/*
 * Shows an explanation window for the climb tower that closes through its button or through the
 * return event, which is added on pre-open and removed on pre-close.
 */
using UnityEngine;

public class ClimbTowerExplainWindow : BaseWindowWrapper<ClimbTowerExplainWindow>
{
    UIButton btnClost;

    protected override void OnInitUIControlLogic()
    {
        base.OnInitUIControlLogic();
        btnClost = uiPrefab.GetChildControl<UIButtonEx>("Btn_Out");
        btnClost.onClick.Set(Close);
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

    void Refresh()
    {
    }
}
