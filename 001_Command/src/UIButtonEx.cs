using UnityEngine;

/// <summary>
/// A button whose caption (its first label below it) can be set through content.
/// </summary>
public class UIButtonEx : UIButton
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
