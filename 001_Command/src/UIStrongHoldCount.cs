/*
 * Shows one stronghold quality's icon and a count. The quality is fixed at setup, and its icon is
 * applied again with each new count.
 */
using UnityEngine;

public class UIStrongHoldCount : UIGroup
{
    public UILabelEx number;
    public UISprite icon;
    public RefGuildStrongHoldQuality strongHoldQuality;

    public void InitGroup(GameObject _parent, RefGuildStrongHoldQuality _quality)
    {

        base.InitGroup(_parent);
        this.strongHoldQuality = _quality;
        // The count label is on the root object itself, not on a child.
        number = _parent.GetComponent<UILabelEx>();
        icon = _parent.GetChildControl<UISprite>("Spt_Icon");
    }

    public void SetGroupValue(int _count)
    {
        RefIcon.SetSprite(icon, strongHoldQuality.Icon);
        number.text = _count.ToString();
    }
}
