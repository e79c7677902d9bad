/*
 * Extends the recycle cell with a merge badge and an owned-count label for chips. SetGroupValue
 * fills the base cell, shows the owned count with nothing selected, and shows the badge when the
 * item can merge. SetCount later rewrites the label when part of a stack is picked.
 */
using UnityEngine;
using core;

public class RecyleItemGroup : RecyleItemBase
{
    public GameObject mergeTag;

    #region Function

    public override void InitGroup(GameObject _parent)
    {
        base.InitGroup(_parent);
        
        mergeTag = _parent.GetChildControl<Transform>("Spt_Sign_Merge").gameObject;
    }

    public override void SetGroupValue(RecyleItemData _recyleItemData)
    {
        base.SetGroupValue(_recyleItemData);

        // Reads _recyleItemData.item with no null check, so unlike the base method this override
        // needs a non-null argument.
        SetCount(ItemMgr.GetItemCount(_recyleItemData.item.ItemType, _recyleItemData.item.ItemID), 0);

        mergeTag.SetActive(_recyleItemData.item.IsCanMerge());
    }

    /// <summary>
    /// Shows the label only for chips, and leaves the text as it was when _selected exceeds total.
    /// With 12 owned, 0 selected shows a white 12, and 5 selected shows a yellow 5 followed by /12
    /// in white. recyleItem must already be set by SetGroupValue.
    /// </summary>
    public void SetCount(int total, int _selected)
    {
        bool isShow = recyleItem.item.IsChip();
        
        lblItemNum.SetActive(isShow);

        if (!isShow || _selected > total)
        {
            return;
        }

        if (_selected == 0)
        {
            lblItemNum.text = string.Format("{0}{1}[-]", Singleton<GeneralDefine>.Instance.WhiteColor, total);
        }
        else
        {
            lblItemNum.text = string.Format("{0}{1}[-]/{2}{3}[-]", Singleton<GeneralDefine>.Instance.YellowColor, _selected, Singleton<GeneralDefine>.Instance.WhiteColor, total);
        }
    }

    /// <summary>
    /// Also hides the merge badge and empties the count label. These are extra widgets that the
    /// base Clear does not know about.
    /// </summary>
    public override void Clear()
    {
        base.Clear();

        mergeTag.SetActive(false);
        lblItemNum.text = string.Empty;
        lblItemNum.SetActive(false);
    }

    #endregion  
}
