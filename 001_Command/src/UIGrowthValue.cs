using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Counts a label up (or down) from one value to another; onFinished runs when it arrives.
/// _speed is how fast: the count takes 10 / _speed seconds (5 gives 2 s, 15 about 0.7 s).
/// </summary>
public class UIGrowthValue : MonoBehaviour
{
    public List<EventDelegate> onFinished = new List<EventDelegate>();
    public LabelType labelType;

    private UILabel label;
    private float from;
    private float to;
    private float duration;
    private float elapsed;

    public static UIGrowthValue Begin(UILabel _label, float _from, float _to, float _speed = 10f, LabelType _labelType = LabelType.Type_NormalNumber)
    {
        UIGrowthValue comp = NGUITools.AddMissingComponent<UIGrowthValue>(_label.gameObject);
        comp.label = _label;
        comp.from = _from;
        comp.to = _to;
        comp.labelType = _labelType;
        comp.duration = _speed > 0f ? 10f / _speed : 0f;
        comp.elapsed = 0f;
        comp.onFinished.Clear();
        comp.enabled = true;
        _label.text = ((long)_from).ToString();
        return comp;
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        float factor = duration > 0f ? Mathf.Clamp01(elapsed / duration) : 1f;
        label.text = ((long)Mathf.Lerp(from, to, factor)).ToString();
        if (factor >= 1f)
        {
            enabled = false;
            EventDelegate.Execute(onFinished);
        }
    }
}
