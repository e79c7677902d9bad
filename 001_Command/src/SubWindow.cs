using UnityEngine;

/// <summary>
/// A tab of a window that owns its part of the window's layout (the friend lists): set up once
/// from its root object, shown and hidden as the tab changes, refreshed from its manager's data.
/// </summary>
public class SubWindow
{
    public GameObject parent;
    public BaseWindow window;

    public UITable rewardTable;
    public UIScrollView rewardScroll;
    public UIPanel rewardPanel;

    public virtual void OnInitUI(GameObject _parent, BaseWindow _window)
    {
        parent = _parent;
        window = _window;
    }

    public virtual void Show(bool _show)
    {
        parent.SetActive(_show);
        if (_show)
        {
            Refresh();
        }
    }

    public virtual void Refresh()
    {
    }
}
