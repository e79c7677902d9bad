/// <summary>
/// The project's scroll view (rank, log and reward lists).
/// </summary>
public class UIScrollViewEx : UIScrollView
{
}
