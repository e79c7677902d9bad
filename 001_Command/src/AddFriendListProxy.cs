/*
 * Drives the add-friend sub-window. It lists recommended players as rows copied from a template
 * and sends add-friend and list requests to FriendMgr. Showing the window asks for a new
 * recommended list. Refresh then rebuilds the rows from FriendMgr.recommendedFriendList, reusing
 * the existing row objects before it creates or destroys any. Rows are keyed by player name, so
 * DelRecommended can remove a single row, and once none remain it asks for a fresh list through
 * the throttled OnRefresh.
 */
using System.Collections.Generic;
using UnityEngine;
using core;

public class AddFriendListProxy : SubWindow {
    /// <summary>
    /// Minimum gap in seconds between recommended-list requests sent through OnRefresh.
    /// </summary>
    private const float refreshDelay = 0.5f;

    private GameObject recommendedTemp;
    private UIButton btnAdd;
    private UIButton btnRefresh;
    private UILabelEx lblInput;
    private UIInputEx iptFriendName;

    private float lastRefreshTime = Time.time;

    /// <summary>
    /// Live rows keyed by player name. Dictionary.Add throws on a repeated key, so names in the
    /// recommended list must be unique.
    /// </summary>
    private Dictionary<string, RecommendedFriendProxy> recommendedProxyList = new Dictionary<string, RecommendedFriendProxy>();

    public override void OnInitUI(GameObject _parent, BaseWindow _window) {
        base.OnInitUI(_parent, _window);
        // The template row is copied by AddRecommended, and each copy is activated explicitly.
        recommendedTemp = parent.GetChildControl<Transform>("UIElsSv_AddFriends/Panel/RecommendedFriendTemp").gameObject;
        btnAdd = parent.GetChildControl<UIButton>("Input/Btn_AddFriend");
        btnRefresh = parent.GetChildControl<UIButton>("Btn_Refresh");
        lblInput = parent.GetChildControl<UILabelEx>("Input/Ipt_FriendName/Content");
        iptFriendName = parent.GetChildControl<UIInputEx>("Input/Ipt_FriendName");
        rewardTable = parent.GetChildControl<UITable>("UIElsSv_AddFriends/Panel/UIGrid");
        rewardScroll = parent.GetChildControl<UIScrollView>("UIElsSv_AddFriends/Panel");
        rewardPanel = parent.GetChildControl<UIPanel>("UIElsSv_AddFriends/Panel");
        EventDelegate.Set(btnAdd.onClick, OnAddClick);
        EventDelegate.Set(btnRefresh.onClick, OnRefresh);
    }

    public override void Show(bool _show) {
        parent.SetActive(_show);
        if (_show)
            Singleton<FriendMgr>.Instance.Send_RequireRecommendedList();
    }

    public override void Refresh() {
        // Rows are recycled in order. With 3 existing rows and 5 entries, rows 0-2 are rebound and
        // 2 rows are created. With 5 rows and 3 entries, rows 0-2 are rebound and the last 2 are
        // destroyed.
        List<RecommendedFriendProxy> recommendedProxyCache = new List<RecommendedFriendProxy>(recommendedProxyList.Values);
        recommendedProxyList.Clear();

        int index = 0;
        int recommandCount = recommendedProxyCache.Count;
        foreach (core.FriendInfo.data info in Singleton<FriendMgr>.Instance.recommendedFriendList) {
            if (recommandCount > index) {
                RecommendedFriendProxy recommended = recommendedProxyCache[index];
                recommended.SetData(info);
                recommendedProxyList.Add(info.name, recommended);
            } else {
                AddRecommended(info);
            }
            index++;
        }
        // Destroys the rows left over beyond the new list length. Nothing is destroyed when the
        // list grew or stayed the same size.
        for (int i = index; i < recommandCount; i++) {
            RecommendedFriendProxy recommendedProxy = recommendedProxyCache[i];
            recommendedProxy.parent.Destroy();
        }
        // Asks the table to lay out its children again after rows were rebound, added or
        // destroyed.
        rewardTable.repositionNow = true;
    }

    public void AddRecommended(core.FriendInfo.data info) {
        GameObject rewardGo = NGUITools.AddChild(rewardTable.gameObject, recommendedTemp);
        RecommendedFriendProxy recommended = new RecommendedFriendProxy();
        recommended.InitGroup(rewardGo);
        recommended.parent.SetActive(true);
        recommended.SetData(info);
        // The new row is keyed by name only after it has been set up, so a repeated name throws
        // after the copy already exists under the table.
        rewardTable.repositionNow = true;
        recommendedProxyList.Add(info.name, recommended);
    }

    public void DelRecommended(string _name) {
        if (recommendedProxyList.ContainsKey(_name)) {
            RecommendedFriendProxy recommended = recommendedProxyList[_name];
            recommended.parent.Destroy();
            recommendedProxyList.Remove(_name);
            rewardTable.repositionNow = true;
        }
        // This runs even when the name was not found, so an empty list always leads to a request,
        // subject to the refresh delay.
        if (recommendedProxyList.Count == 0) {
            OnRefresh();
        }
    }

    private void OnAddClick() {
        // An empty field gets focus instead of sending. The name is then read from the label text,
        // and a name on the player's own blacklist shows a message rather than being sent.
        if (iptFriendName.value == string.Empty) {
            iptFriendName.isSelected = true;
            return;
        }
        if (Singleton<FriendMgr>.Instance.InBlack(lblInput.text)) {
            GameMessage.ShowMessage("ReqFriendInSelfBlack");
            return;
        }
        Singleton<FriendMgr>.Instance.Send_RequestAddFriend(lblInput.text);
    }

    private void OnRefresh() {
        // With the last request at 10.0 s, a click at 10.3 s is ignored and one at 10.6 s sends.
        // Show sends its request directly and leaves lastRefreshTime unchanged.
        if (Time.time - lastRefreshTime > refreshDelay) {
            Singleton<FriendMgr>.Instance.Send_RequireRecommendedList();
            lastRefreshTime = Time.time;
        }
    }

    public void Hide(){
        parent.SetActive(false);
    }
}
