/// <summary>
/// A panel of the activity window: a window of its own that the activity window opens and closes
/// with its tab, drawn from ActivityMgr by Refresh each time it opens.
/// </summary>
public class ActivitySubWindow : BaseWindow
{
    /// <summary>The panel's reward list, where it has one.</summary>
    public UIPanel rewardPanel;
    public UITable rewardTable;
    public UIScrollView rewardScroll;

    protected override void OnOpen()
    {
        base.OnOpen();
        Refresh();
    }

    protected virtual void Refresh()
    {
    }
}
