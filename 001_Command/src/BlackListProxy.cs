/*
 * Drives the blacklist sub-window. It lists FriendMgr.blackList as BlackInfoProxy rows copied from
 * a template and sends add-to-blacklist requests. Refresh rebuilds the rows in list order, reusing
 * existing row objects first, then creating or destroying rows to match the count. Rows are keyed
 * by name so DelBlack can drop a single row. The table sorts rows by GameObject name, which each
 * row derives from its addTime.
 */
using System.Collections.Generic;
using UnityEngine;
using core;

public class BlackListProxy : SubWindow{
    private GameObject blackTemp;
    private UIScrollView svList;
    private UIButton btnAddBlack;
    private UILabelEx lblInput;
    private UIInputEx iptBlackName;

    /// <summary>
    /// Live rows keyed by player name. Dictionary.Add throws on a repeated key, so blacklist names
    /// must be unique.
    /// </summary>
    private Dictionary<string, BlackInfoProxy> blackProxyList = new Dictionary<string, BlackInfoProxy>();

    public override void OnInitUI(GameObject _parent, BaseWindow _widnow) {
        base.OnInitUI(_parent, _widnow);
        blackTemp = parent.GetChildControl<Transform>("UIElsSv_AddBlack/Panel/BlackTemp").gameObject;
        svList = parent.GetChildControl<UIScrollView>("UIElsSv_AddBlack/Panel");
        btnAddBlack = parent.GetChildControl<UIButton>("Input/Btn_AddBlack");
        lblInput = parent.GetChildControl<UILabelEx>("Input/Ipt_FriendName/Content");
        iptBlackName = parent.GetChildControl<UIInputEx>("Input/Ipt_FriendName");
        rewardTable = parent.GetChildControl<UITable>("UIElsSv_AddBlack/Panel/UIGrid");
        // Rows are ordered by GameObject name, which BlackInfoProxy.SetData sets from addTime.
        rewardTable.sorting = UITable.Sorting.Alphabetic;
        rewardScroll = parent.GetChildControl<UIScrollView>("UIElsSv_AddBlack/Panel");
        rewardPanel = parent.GetChildControl<UIPanel>("UIElsSv_AddBlack/Panel");
        EventDelegate.Set(btnAddBlack.onClick, OnAddBlackClick);
    }

    public override void Refresh() {
        // Rows are recycled in order. With 4 rows and 2 entries, rows 0-1 are rebound and rows 2-3
        // are destroyed. With 2 rows and 4 entries, 2 new rows are added.
        List<BlackInfoProxy> blackProxyCache = new List<BlackInfoProxy>(blackProxyList.Values);
        blackProxyList.Clear();
        int index = 0;
        int blackCount = blackProxyCache.Count;
        foreach (core.FriendInfo.data info in Singleton<FriendMgr>.Instance.blackList) {
            if (blackCount > index) {
                BlackInfoProxy black = blackProxyCache[index];
                black.SetData(info);
                blackProxyList.Add(info.name, black);
            } else {
                AddBlack(info);
            }
            index++;
        }
        for (int i = index; i < blackCount; i++) {
            BlackInfoProxy blackProxy = blackProxyCache[i];
            blackProxy.parent.Destroy();
        }
        rewardTable.repositionNow = true;
        // Recomputes the scrollbars right away so they match the new content size.
        svList.UpdateScrollbars(true);
    }

    public void AddBlack(core.FriendInfo.data info) {
        GameObject rewardGo = NGUITools.AddChild(rewardTable.gameObject, blackTemp);
        BlackInfoProxy black = new BlackInfoProxy();
        black.InitGroup(rewardGo);
        black.parent.SetActive(true);
        black.SetData(info);
        rewardTable.repositionNow = true;
        blackProxyList.Add(info.name, black);
    }

    public void DelBlack(string _name) {
        // An unknown name only logs an error. Unlike DelRecommended, an emptied list does not
        // request a refresh.
        if (blackProxyList.ContainsKey(_name)) {
            BlackInfoProxy black = blackProxyList[_name];
            black.parent.Destroy();
            blackProxyList.Remove(_name);
            rewardTable.repositionNow = true;
        } else {
            Debug.LogError("无效的好友名："+_name);
        }
    }

    private void OnAddBlackClick() {
        // An empty field gets focus instead of sending. The duplicate check and the request both
        // use the label text.
        if (iptBlackName.value == string.Empty) {
            iptBlackName.isSelected = true;
            return;
        }
        if (Singleton<FriendMgr>.Instance.InBlack(lblInput.text)) {
            GameMessage.ShowMessage("AddBlackAlready");
            return;
        }
        // Reads the cap from general config, with 0 as the fallback. If the cap is 50 and 50 names
        // are already listed, a notice with the number 50 is shown and nothing is sent. With a cap
        // of 0, every attempt is refused.
        int num = RefGeneral.GetIntValue("FriendMaxFriendListNum", 0);
        if (Singleton<FriendMgr>.Instance.blackList.Count >= num) {
            GameMessage.ShowSystemNotice(string.Format(GameMessage.GetLang("OverMaxBlackListNum"), num), MessageWindowType.SystemPrompt);
        } else {
            Singleton<FriendMgr>.Instance.Send_AddToBlacklist(lblInput.text);
        }
    }

    public void Hide() {
        parent.SetActive(false);
    }
}
