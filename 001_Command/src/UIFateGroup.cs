/*
 * Shows one fate entry: its name, a description coloured by whether the fate is unlocked, and
 * portraits of up to four required cards or pieces of equipment, each greyed out when that
 * requirement is not met. Role slots beyond the required count are hidden.
 */
using UnityEngine;

public class UIFateGroup : UIGroup
{
    #region UI组件
    public UILabelEx fateName;
    public UILabelEx fateDetail;

    public UIGrid fateGrid;

    /// <summary>
    /// Fixed at four slots, which match the children Grid/Role1 to Grid/Role4 looked up in
    /// InitGroup.
    /// </summary>
    public GameObject[] fateObject = new GameObject[4];
    public UISprite[] needIcon = new UISprite[4];
    #endregion

    Color openedColor = new Color(0.23f, 0.1f, 0.03f);

    public override void InitGroup(GameObject _parent)
    {
        base.InitGroup(_parent);
        fateName = UnityEngineExtends.GetChildControl<UILabelEx>(_parent, "Lbl_Name");
        fateDetail = UnityEngineExtends.GetChildControl<UILabelEx>(_parent, "Lbl_Explain");
        fateGrid = UnityEngineExtends.GetChildControl<UIGrid>(_parent, "Grid");

        for (int i = 0; i < fateObject.Length; i++)
        {
            string s = string.Format("Grid/Role{0}", i + 1);
            fateObject[i] = UnityEngineExtends.GetChildControl<Transform>(_parent, s).gameObject;

            s = string.Format("Grid/Role{0}/Spt_Portrait", i + 1);
            needIcon[i] = UnityEngineExtends.GetChildControl<UISprite>(_parent, s);
        }
    }

    public void SetGroupValue(FateData _data)
    {
        parent.SetActive(_data != null);
        if (_data == null)
        {
            ClearGroup();
            return;
        }

        this.fateName.text = _data.fateName;
        this.fateDetail.text = _data.fateDetail;
        this.fateDetail.color = _data.fateOpen ? openedColor : Color.gray;

        // needId and isOpen are read as parallel lists of at most four entries; two ids fill Role1
        // and Role2, and the next loop hides Role3 and Role4.
        for (int i = 0; i < _data.needId.Count; i++)
        {
            RefIcon.SetSprite(this.needIcon[i], ItemMgr.GetItemIconID(_data.fateType == FateType.Equip ? PrizeType.Equip : PrizeType.Card, _data.needId[i]));
            this.needIcon[i].color = _data.isOpen[i] ? Color.white : Color.grey;
            fateObject[i].SetActive(true);
        }

        for (int i = _data.needId.Count; i < fateObject.Length; i++)
        {
            fateObject[i].SetActive(false);
        }
    }
}
