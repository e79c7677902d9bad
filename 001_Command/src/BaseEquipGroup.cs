/*
 * Shows one piece of equipment as an icon sprite plus a quality frame sprite and attaches a click
 * trigger to the element. A null equipment entry blanks both sprites through ClearGroup but leaves
 * the element visible.
 */
using UnityEngine;

public class BaseEquipGroup : UIGroup
{
	public UISprite equipIcon;
	public UISprite equipQuality;

	public override void InitGroup(GameObject _parent)
	{
		base.InitGroup(_parent);
		groupButton = parent.AddMissingComponent<UIEventTrigger>();
		equipIcon = UnityEngineExtends.GetChildControl<UISprite>(parent, "Spt_Icon");
		equipQuality = UnityEngineExtends.GetChildControl<UISprite>(parent, "Spt_Quality");
	}

	protected override void ClearGroup()
	{
		base.ClearGroup();
		RefIcon.SetSprite(equipQuality, string.Empty);
		RefIcon.SetSprite(equipIcon, string.Empty);
	}

	public virtual void SetGroupValue(EquipInfo _equip)
	{
		if (_equip == null)
		{
			ClearGroup();
			return;
		}

		RefIcon.SetSprite(equipIcon, _equip.refEquip.Icon);
		RefIcon.SetSprite(equipQuality, Singleton<GeneralDefine>.Instance.GetQualityIcon((int)_equip.refEquip.Quality));
	}
}
