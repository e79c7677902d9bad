/*
 * Holds small UI helpers. RedTipUI toggles a count badge. ShowItemTableUI shows a list of rewards
 * in an NGUI UITable through a pool of item widgets that is reused across refreshes.
 * CountDownLabel rewrites its text on every update with the time left until a set moment.
 */
using UnityEngine;
using c2g;
using System.Collections.Generic;
using core;
using System;

/// <summary>
/// Red badge showing a count. A count of zero or less hides the badge, and a positive count shows it
/// again.
/// </summary>
public class RedTipUI
{
    private GameObject parentGO;
    private UILabel numLabel;


    public RedTipUI(GameObject _parentGO)
    {
        parentGO = _parentGO;
        // The label is read from the same object that gets hidden, so that object must carry a
        // UILabel.
        numLabel = parentGO.GetComponent<UILabel>();
    }

    public void SetNumber(int _number)
    {
        if (_number > 0)
        {
            parentGO.SetActive(true);
            numLabel.text = _number.ToString();
        }
        else
        {
            parentGO.SetActive(false);
        }
        
    }
}

public class ShowItemTableUI
{
    public ShowItemTableUI(UITable _table)
    {

        // Loads the reward item prefab that RewardTable clones for each entry.
        table = new RewardTable(_table, Singleton<LocalAssetMgr>.Instance.Load_UI("Prefab_Reward", false, true));
    }

    private class TableItem
    {
        private ItemGroup itemGroup;
        protected GameObject parentGO;
        public TableItem(GameObject _parent)
        {
            parentGO = _parent;

            itemGroup = new ItemGroup();           
            itemGroup.UseItemTips(UIWidget.Pivot.Top);
            itemGroup.InitGroup(_parent);


            
        }
        public void Init(RewardStruct _value)
        {
            itemGroup.SetGroupValue(_value, false);
        }
        public void SetActive(bool _value)
        {
            parentGO.SetActive(_value);
        }


    }

    RewardTable table;
    private class RewardTable
    {
        UITable table;
        GameObject itemPrefab;
        /// <summary>
        /// Pool of created items keyed by position; items are hidden, not destroyed, between
        /// refreshes.
        /// </summary>
        Dictionary<int, TableItem> itemDict = new Dictionary<int, TableItem>();
        public RewardTable(UITable _table, GameObject _itemPrefab)
        {
            // On null input only a log line is written, and table stays null.
            if (null == _table || null == _itemPrefab)
            {
                Debug.Log("pass param contains null");
                return;
            }
            table = _table;
            // Deactivating the template means clones start inactive; AddItem activates each one it
            // fills.
            _itemPrefab.SetActive(false);
            itemPrefab = _itemPrefab;

            // Alphabetic sorting orders the table's children by object name.
            table.sorting = UITable.Sorting.Alphabetic;
        }

        public void RefreshTableWithData(List<RewardStruct> _list)
        {
            ClearAll();
            for (int i = 0; i < _list.Count; i++)
            {
                AddItem(i, _list[i]);
            }
        }
        public void RefreshTableWithData(Dictionary<int, RewardStruct> _dict)
        {
            ClearAll();
            int i = 0;
            // Position follows dictionary enumeration order, not the keys.
            foreach (var item in _dict)
            {
                AddItem(i, item.Value);
                i++;
            }
        }

        /// <summary>
        /// Hides every pooled item. A refresh then reactivates only as many as the new data needs,
        /// so a shorter list leaves the extra items hidden.
        /// </summary>
        public void ClearAll()
        {
            foreach (var item in itemDict)
            {
                item.Value.SetActive(false);
            }
        }

        private void AddItem(int _idx, RewardStruct _value)
        {

            TableItem item = null;
            // Reuses the item at this position when one exists; otherwise clones the template
            // under the table.
            if (false == itemDict.TryGetValue(_idx, out item))
            {
                GameObject itemGO = NGUITools.AddChild(table.gameObject, itemPrefab);
                item = new TableItem(itemGO);
                item.Init(_value);
                itemDict.Add(itemDict.Count, item);
            }
            else
            {
                item.Init(_value);
            }


            item.SetActive(true);
            // Only sets the flag, so NGUI lays out the table on its next update; RepositionNow
            // also lays it out right away.
            table.repositionNow = true;

        }
        public void RepositionNow()
        {
            table.repositionNow = true;
            table.Reposition();
        }
    }
    public void RefreshTableWithData(List<RewardStruct> _list)
    {
        table.RefreshTableWithData(_list);
    }
}
public class CountDownLabel : UILabelEx
{
    /// <summary>
    /// Defaults to the creation time, so before SetExpiredTime is called the remaining time is near
    /// zero or below it.
    /// </summary>
    DateTime expiredTime = DateTime.Now;
    public bool useDayHour = false;

    protected override void OnInit()
    {
        base.OnInit();
    }

    protected override void OnUpdate()
    {
        base.OnUpdate();
        // Remaining seconds are recomputed from the clock on every update; useDayHour only picks
        // the display format.
        if (useDayHour == true)
        {
            this.text = TimeUtil.SecondsToTime_DayHour(expiredTime.Subtract(DateTime.Now).TotalSeconds);
        }
        else
        {
            this.text = TimeUtil.SecondsToTime_Twe(expiredTime.Subtract(DateTime.Now).TotalSeconds);
        }

    }

    public void SetExpiredTime(DateTime _expiredTime)
    {
        expiredTime = _expiredTime;
    }
}
