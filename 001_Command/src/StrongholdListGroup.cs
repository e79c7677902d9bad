/*
 * Fills a titled table with one row per stronghold. Row objects are reused across calls, and new
 * ones are created only when the list is longer than any earlier one.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class StrongholdListGroup : UIGroup
{
    private UILabelEx title = null;
    private UITable table = null;
    private GameObject viewPrefab = null;
    private List<UIFastStronghold> strongholdList = new List<UIFastStronghold>();
    public override void InitGroup(GameObject _parent)
    {
        base.InitGroup(_parent);
        title = _parent.GetChildControl<UILabelEx>("Lbl_Title");
        table = _parent.GetChildControl<UITable>("Table");
        // Alphabetic sorting makes Reposition order the rows by their GameObject names.
        table.sorting = UITable.Sorting.Alphabetic;
        viewPrefab = _parent.GetChildControl<Transform>("Lbl_StrongHold").gameObject;
        viewPrefab.SetActive(false);
        strongholdList.Clear();
    }

    public void SetGroupValue(List<StrongHoldInfo> _list,string _title)
    {
        title.text = _title;
        for (int i = 0; i < _list.Count; i++)
        {
            if (i >= strongholdList.Count)
            {
                UIFastStronghold ustronghold = new UIFastStronghold();
                ustronghold.InitGroup(NGUITools.AddChild(table.gameObject, viewPrefab));
                strongholdList.Add(ustronghold);
            }
            strongholdList[i].SetGroupValue(_list[i]);
        }

        // Rows past the current list length are hidden rather than destroyed, so a later, longer
        // list can reuse them.
        for (int i = _list.Count; i < strongholdList.Count; i++) 
        {
            strongholdList[i].parent.SetActive(false);
        }
        table.Reposition();
    }

}
