// Replacement for the NGUI interface library, written for this project: UIToggle, a check box or,
// with a group number, one option of a radio group. A click flips it; onChange runs on each
// change.
using System.Collections.Generic;
using UnityEngine;

public class UIToggle : MonoBehaviour
{
    private static readonly List<UIToggle> list = new List<UIToggle>();

    /// <summary>Toggles of one non-zero group are exclusive: turning one on turns the others
    /// off.</summary>
    public int group;

    /// <summary>Whether the last option of a group may be turned off by a click.</summary>
    public bool optionCanBeNone;

    /// <summary>Whether the state shows at once rather than through a transition (here there is
    /// none).</summary>
    public bool instantTween;

    public List<EventDelegate> onChange = new List<EventDelegate>();

    [SerializeField] private bool mIsActive;

    public bool value
    {
        get { return mIsActive; }
        set { Set(value, true); }
    }

    private void Set(bool state, bool byCaller)
    {
        if (state == mIsActive) return;
        if (!state && !byCaller && group != 0 && !optionCanBeNone) return;
        if (state && group != 0)
        {
            foreach (UIToggle other in list.ToArray())
            {
                if (other != this && other.group == group && other.mIsActive) other.Set(false, true);
            }
        }
        mIsActive = state;
        EventDelegate.Execute(onChange);
    }

    protected void OnEnable()
    {
        if (!list.Contains(this)) list.Add(this);
    }

    protected void OnDisable()
    {
        list.Remove(this);
    }

    protected void OnClick()
    {
        if (enabled) Set(!mIsActive, false);
    }
}
