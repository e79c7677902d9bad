// Replacement for the NGUI interface library, written for this project: UIScrollBar, a progress
// bar whose value (0 at the start of the content, 1 at its end) a scroll view follows.
public class UIScrollBar : UIProgressBar
{
}
