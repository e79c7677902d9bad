using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shows the time left until a moment on a label, every frame, through a format ("{0}" takes the
/// time; empty shows the time alone); onFinished runs once when the time is up.
/// </summary>
public class UICutDown : MonoBehaviour
{
    public List<EventDelegate> onFinished = new List<EventDelegate>();

    private UILabel label;
    private DateTime dueTime;
    private string format;

    public static UICutDown Begin(UILabel _label, DateTime _dueTime, string _format)
    {
        UICutDown comp = NGUITools.AddMissingComponent<UICutDown>(_label.gameObject);
        comp.label = _label;
        comp.dueTime = _dueTime;
        comp.format = _format;
        comp.onFinished.Clear();
        comp.enabled = true;
        comp.Refresh(false);
        return comp;
    }

    void Update()
    {
        Refresh(true);
    }

    /// <summary>
    /// Begin only shows the time, so the handlers the caller adds after it still run at zero.
    /// </summary>
    private void Refresh(bool _canFinish)
    {
        double seconds = Math.Max(0, dueTime.Subtract(DateTime.Now).TotalSeconds);
        string time = TimeUtil.SecondsToTime_Twe(seconds);
        label.text = string.IsNullOrEmpty(format) ? time : string.Format(format, time);
        if (_canFinish && seconds <= 0)
        {
            enabled = false;
            EventDelegate.Execute(onFinished);
        }
    }
}
