/*
 * One piece slot in a suit view, built on the item cell. It records which equipment id it shows
 * and turns ownership into a state. None darkens the icon for a piece not held; BagHas shows the
 * add marks for a piece held but not worn.
 */
using UnityEngine;

public class SuitPartGroup : ItemGroup
{
    public UISprite sptEmpty;
    public UISprite sptEquipNull;
    public UISprite sptAdd;
    public UISprite sptQuality;

    public int equipID;
    public int cellIndex;

    public SuitPartState state;

    public SuitPartGroup()
    {
        
    }

    public override void InitGroup(GameObject _parent)
    {
        base.InitGroup(_parent);

        sptEmpty = _parent.GetChildControl<UISprite>("Spt_GetDone");
        sptEquipNull = _parent.GetChildControl<UISprite>("Spt_Item");
        sptAdd = _parent.GetChildControl<UISprite>("Spt_Add");
        sptEmpty.gameObject.SetActive(false);

        sptQuality = _parent.GetChildControl<UISprite>("Spt_Quality");
    }

    public override void SetGroupValue(RewardStruct _struct, bool isShowX)
    {
        base.SetGroupValue(_struct, isShowX);

        // On a null struct equipID returns to its default value, so GetPartGroup does not match
        // this cell after a clear.
        if (_struct != null)
        {
            // equipID is what SuitViewGroup.GetPartGroup compares with an equipment's EquipId.
            equipID = _struct.ItemID;
        }
        else
        {
            equipID = 0;
        }
    }

    public void SetTagStatus(bool _hasEq, bool _isEquiped)
    {
        // _isEquiped matters only when _hasEq is true; without the equipment, the state is None
        // whatever the second flag.
        if (!_hasEq)
        {
            state = SuitPartState.None;
        }
        else
        {
            if (!_isEquiped)
            {
                state = SuitPartState.BagHas;
            }
            else
            {
                state = SuitPartState.Equiped;
            }
        }

        // A black tint on both icon and quality marks an unowned piece, and both the add sprite
        // and the Spt_GetDone sprite show only in BagHas.
        sptEquipNull.color = state == SuitPartState.None ? Color.black : Color.white;
        sptQuality.color = state == SuitPartState.None ? Color.black : Color.white;
        sptAdd.gameObject.SetActive(state == SuitPartState.BagHas);
        sptEmpty.gameObject.SetActive(state == SuitPartState.BagHas);
    }
}
