/*
 * Window showing the fight records already held in GuildWarMgr.fightRecord. It sends no request
 * and rebuilds the list each time it opens. Rows are pooled UIPlayerFightGroup instances cloned
 * from a hidden template and are reused by index.
 */
using System.Collections.Generic;
using UnityEngine;

public class GuildWarPointLogWindow : BaseWindowWrapper<GuildWarPointLogWindow>
{
    private UIButton btnClose;

    private UIPanel recordPanel;
    private UITable recordTable;
    private GameObject recordPrefab;

    private List<UIPlayerFightGroup> recordListView = new List<UIPlayerFightGroup>();

    protected override void OnInitUIControlLogic()
    {
        base.OnInitUIControlLogic();

        btnClose = uiPrefab.GetChildControl<UIButton>("Btn_Out");
        EventDelegate.Add(btnClose.onClick, OnReturn);

        recordPanel = uiPrefab.GetChildControl<UIPanel>("UISv_RecordList/Panel");
        recordTable = uiPrefab.GetChildControl<UITable>("UISv_RecordList/Panel/UIGrid");
        recordListView.Clear();
        recordPrefab = uiPrefab.GetChildControl<Transform>("UISv_RecordList/Group_Record").gameObject;
        // The template stays hidden so that only its clones show in the table.
        recordPrefab.SetActive(false);

        subUIPanels.Add(recordPanel);
    }

    protected override void OnPreOpen()
    {

        base.OnPreOpen();
    }

    protected override void OnOpen()
    {
        base.OnOpen();

        RefreshRecordList();
    }

    protected override void OnPreClose()
    {
        base.OnPreClose();
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    /// <summary>
    /// Row i shows record i, and a row is created only when the pool is shorter than the record
    /// list. SetGroupValue activates each row it fills, and pool rows beyond the record count are
    /// hidden instead of destroyed.
    /// </summary>
    private void RefreshRecordList()
    {
        for (int i = 0; i < Singleton<GuildWarMgr>.Instance.fightRecord.Count; ++i)
        {
            if (i >= recordListView.Count)
            {
                UIPlayerFightGroup fightGroup = new UIPlayerFightGroup();
                fightGroup.InitGroup(NGUITools.AddChild(recordTable.gameObject, recordPrefab));
                recordListView.Add(fightGroup);
            }
            recordListView[i].SetGroupValue(Singleton<GuildWarMgr>.Instance.fightRecord[i]);
        }
        for (int i = Singleton<GuildWarMgr>.Instance.fightRecord.Count; i < recordListView.Count; ++i)
        {
            recordListView[i].parent.SetActive(false);
        }
        // Repositioning after the show and hide steps lays out only the active rows.
        recordTable.Reposition();
    }
}
