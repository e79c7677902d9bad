// Replacement for the NGUI interface library, written for this project: UIProgressBar, a value from
// 0 to 1 shown by a foreground widget; onChange runs when the value changes.
using System.Collections.Generic;
using UnityEngine;

public class UIProgressBar : MonoBehaviour
{
    public UIWidget foregroundWidget;

    public List<EventDelegate> onChange = new List<EventDelegate>();

    [SerializeField] private float mValue = 1f;
    [SerializeField] private float mAlpha = 1f;

    public float value
    {
        get { return mValue; }
        set
        {
            float v = Mathf.Clamp01(value);
            if (v == mValue) return;
            mValue = v;
            EventDelegate.Execute(onChange);
        }
    }

    /// <summary>The alpha of every widget of the bar.</summary>
    public float alpha
    {
        get { return mAlpha; }
        set
        {
            mAlpha = value;
            foreach (UIWidget w in GetComponentsInChildren<UIWidget>(true)) w.alpha = value;
            if (foregroundWidget != null) foregroundWidget.alpha = value;
        }
    }
}
