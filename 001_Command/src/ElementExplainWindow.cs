/*
 * Keeps a window tied to the global return action: DoClose is added to Launch.OnClickReturn before
 * opening and removed before closing.
 */
using UnityEngine;
using System.Collections.Generic;
using RenreVio;

public class ElementExplainWindow : BaseWindowWrapper<ElementExplainWindow>
{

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
