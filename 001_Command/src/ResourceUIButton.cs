/*
 * Binds a resource display's value label, add button and background sprite from named children of
 * a given object and makes that object an event trigger; SetActive shows or hides the whole
 * object.
 */
using UnityEngine;

public class ResourceUIButton : UIGroup
{
    public UILabelEx value;
    public UIButton add;
    public UISprite bg;
    
    

    public override void InitGroup(GameObject _parent)
    {
        base.InitGroup(_parent);


        value = _parent.GetChildControl<UILabelEx>("Lbl_Value");
        groupButton = _parent.AddMissingComponent<UIEventTrigger>();
        add = _parent.GetChildControl<UIButton>("Btn_Add");
        bg = _parent.GetChildControl<UISprite>("Spt_Bg");
    }

    protected override void ClearGroup()
    {
        base.ClearGroup();
    }
    public void SetActive(bool active)
    {
        parent.SetActive(active);
    }
}
