/*
 * Adds a "done" marker sprite to an item slot and starts it hidden. SetTagStatus shows or hides
 * the marker and picks its sprite type from the inherited isChip flag.
 */
using UnityEngine;

public class ItemGroupEx : ItemGroup
{
    public UISprite sptGetDone;
	public ItemGroupEx() : base () {}

    public override void InitGroup(GameObject _parent)
    {
        base.InitGroup(_parent);
        sptGetDone = UnityEngineExtends.GetChildControl<UISprite>(_parent, "Spt_GetDone");       
        sptGetDone.gameObject.SetActive(false);
    }

    public void SetTagStatus(bool _done)
    {
        sptGetDone.gameObject.SetActive(_done);
        sptGetDone.type = isChip ? UIBasicSprite.Type.Advanced : UIBasicSprite.Type.Sliced;
    }
}
