/*
 * Base class for the recycle window's tab pages. OnInitUI stores the page root and wires its
 * Btn_Rule button, so it must run before SetActive. The base Refresh, Clear and OnOpenRuleWnd do
 * nothing.
 */
using UnityEngine;


/// <summary>
/// 回收窗口屏幕组基类
/// </summary>
public class RecyleBaseGroup
{
    public GameObject parent;

    public UIButton btnRule;

    public virtual void OnInitUI(RecyleWindow _window, GameObject _parent)
    {
        parent = _parent;

        btnRule = _parent.gameObject.GetChildControl<UIButton>("Btn_Rule");
        EventDelegate.Set(btnRule.onClick, OnOpenRuleWnd);
    }

    protected virtual void OnOpenRuleWnd()
    {

    }

    public virtual void SetActive(bool _active)
    {
        parent.gameObject.SetActive(_active);
    }

    public virtual void Refresh()
    {

    }

    public virtual void Clear()
    {

    }
}
