using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The project's label: runs UpdateCallBack every frame (countdowns and live values hang there),
/// and SetText can animate a changed value.
/// </summary>
public class UILabelEx : UILabel
{
    [System.NonSerialized]
    public List<EventDelegate> UpdateCallBack = new List<EventDelegate>();

    private bool labelInited = false;

    protected virtual void OnInit() { }

    protected virtual void OnUpdate()
    {
        EventDelegate.Execute(UpdateCallBack);
    }

    public override void Update()
    {
        base.Update();
        if (!labelInited)
        {
            labelInited = true;
            OnInit();
        }
        OnUpdate();
    }

    /// <summary>
    /// Shows _value; when the text changes, the label pops (ScaleTransform) and/or fades in
    /// (GradualChange) as _animType asks.
    /// </summary>
    public void SetText(object _value, UIAnimType _animType)
    {
        string newText = _value == null ? string.Empty : _value.ToString();
        if (text == newText)
        {
            return;
        }
        text = newText;
        if (((int)_animType & (int)UIAnimType.ScaleTransform) != 0)
        {
            transform.localScale = new Vector3(1.3f, 1.3f, 1f);
            TweenScale.Begin(gameObject, 0.2f, Vector3.one);
        }
        if (((int)_animType & (int)UIAnimType.GradualChange) != 0)
        {
            alpha = 0f;
            TweenAlpha.Begin(gameObject, 0.2f, 1f);
        }
    }
}
