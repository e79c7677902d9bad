/*
 * A display-only equipment cell with just icon and quality sprites. InitGroup finds them by name
 * and adds a click trigger. SetGroupValue fills them from the equipment's reference data, or for
 * null stores sid 0 and blanks both sprites.
 */
using UnityEngine;

public class EquipViewGroup : UIGroup
{
    public long sid;
    public UISprite equipIcon;
    public UISprite equipQuality;

    public EquipViewGroup()
    {
        
    }

    public override void InitGroup(GameObject _parent)
    {
        base.InitGroup(_parent);

        groupButton = NGUITools.AddMissingComponent<UIEventTrigger>(parent);

        equipIcon = parent.GetChildControl<UISprite>("Spt_Icon");
        equipQuality = parent.GetChildControl<UISprite>("Spt_Quality");
    }

    protected override void ClearGroup()
    {
        RefIcon.SetSprite(equipQuality, string.Empty);
        RefIcon.SetSprite(equipIcon, string.Empty);
    }

    public virtual void SetGroupValue(EquipInfo _equip)
    {
        // sid is written before the null check, so a cleared cell reports 0.
        sid = _equip != null ? _equip.sId : 0;

        if (_equip == null)
        {
            ClearGroup();
            return;
        }

        RefIcon.SetSprite(equipIcon, _equip.refEquip.Icon);
        RefIcon.SetSprite(equipQuality, Singleton<GeneralDefine>.Instance.GetQualityIcon((int)_equip.refEquip.Quality));
    }

    public void Show(bool _show)
    {
        parent.gameObject.SetActive(_show);
    }
}
