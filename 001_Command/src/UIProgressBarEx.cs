using UnityEngine;

/// <summary>
/// A progress bar with a caption (its first label below it) for the "12/30" text.
/// </summary>
public class UIProgressBarEx : UIProgressBar
{
    private UILabel contentLabel;

    public UILabel content
    {
        get
        {
            if (contentLabel == null)
            {
                contentLabel = gameObject.GetComponentInChildrenFast<UILabel>();
            }
            return contentLabel;
        }
    }
}
