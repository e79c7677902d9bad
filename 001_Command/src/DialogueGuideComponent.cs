/*
 * Hosts a button that a dialogue guide adds: a click runs every delegate in onClick, and when the
 * guide ends or the object is disabled, FinishGuideClick destroys the guide panel and gives the
 * child widgets a panel again.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 对话触发引导的按钮的宿主
/// </summary>
public class DialogueGuideComponent : MonoBehaviour
{
    [System.NonSerialized]
    public UIPanel panel = null;
    [System.NonSerialized]
    public int guideID = 0;
    [System.NonSerialized]
    public List<EventDelegate> onClick = new List<EventDelegate>();

    public void ForceRebuildPanel()
    {
        // Each child widget is taken off its current panel and its reference cleared, so
        // CreatePanel attaches it afresh and none stays bound to the guide panel.
        foreach (var i in GetComponentsInChildren<UIWidget>())
        {
            if (i.panel != null)
            {
                i.panel.RemoveWidget(i);
                i.panel = null;
            }
            i.CreatePanel();
        }
    }

    public void OnGuideEnd(object[] _objs)
    {
        FinishGuideClick();
        WinMsg.UnregisterMsg(WinMsgType.GuideEnd, OnGuideEnd);
    }

    public void FinishGuideClick()
    {
        if (panel != null)
        {
            // The rebuild runs after both destroys, so widgets look for a panel only once the
            // guide panel is gone.
            panel.Destroy();
            this.Destroy();
            ForceRebuildPanel();
        }
    }

    void OnDisable()
    {
        FinishGuideClick();
        WinMsg.UnregisterMsg(WinMsgType.GuideEnd, OnGuideEnd);
    }

    void OnClick()
    {
        EventDelegate.Execute(onClick);
    } 
}
