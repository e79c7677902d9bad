/*
 * Shows the sky-arena win-count reward list and lets the player claim a reward. RewardItem wraps
 * one cloned row: it sends the fetch request with its gift id, and on Init it picks a status
 * sprite and builds a GameObject name. The table sorts those names alphabetically. RefreshUI
 * rebuilds the rows from SkyArenaMgr.skyArenaRwdList and the win total from skyArenaData. Four
 * protocol-6 handlers are registered in OnPreOpen and removed in OnPreClose, and each of them
 * calls RefreshUI. The fetch reply also opens GetRewardWindow when it succeeds.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class SkyArenaRewardWindow : BaseWindowWrapper<SkyArenaRewardWindow>
{
    class RewardItem
    {
        GameObject parentGO;
        UILabel winNumLabel;
        UILabel rwdLabel;
        UIButton getRwdButton;
        UISprite noGetRwdSprite;
        UISprite getRwdDoneSprite;
        /// <summary>
        /// Gift id from the last Init; the click handler from the constructor reads it, so a reused
        /// row always fetches its current gift.
        /// </summary>
        int id;

        public RewardItem(GameObject _parent)
        {
            parentGO = _parent;
            winNumLabel = parentGO.GetChildControl<UILabel>("Lbl_Time");
            rwdLabel = parentGO.GetChildControl<UILabel>("Lbl_Gold");
            getRwdButton = parentGO.GetChildControl<UIButton>("Btn_More");
            noGetRwdSprite = parentGO.GetChildControl<UISprite>("Spt_NoGet");
            getRwdDoneSprite = parentGO.GetChildControl<UISprite>("Spt_GetDone");

            // Set replaces any earlier click delegate, and the lambda reads the id field at click
            // time rather than capturing a value.
            EventDelegate.Set(getRwdButton.onClick, () =>
            {
                Singleton<SkyArenaMgr>.Instance.SendFetchSkyArenaReward(id);
            });
        }

        public void SetActive(bool _value)
        {
            parentGO.SetActive(_value);
        }

        public void Init(core.TJArenaGift.data _value)
        {
            id = _value.id;

            // All three status widgets are hidden first, so a status other than 1, 2 or 3 leaves
            // the row with none of them and with its previous name.
            getRwdButton.gameObject.SetActive(false);
            noGetRwdSprite.gameObject.SetActive(false);
            getRwdDoneSprite.gameObject.SetActive(false);

            if (_value.status == 2)
            {
                getRwdButton.gameObject.SetActive(true);
                // The name is a status-group digit, six zeros and the id padded to at least three
                // digits. For example, id 5 with status 2 gives "1000000005". With the table's
                // alphabetic sorting, status-2 rows come before status-1 rows, then status-3 rows,
                // each group ordered by id.
                parentGO.name = string.Format("{0}000000{1:000}", 1, id);
            }

            if (_value.status == 1)
            {
                noGetRwdSprite.gameObject.SetActive(true);
                parentGO.name = string.Format("{0}000000{1:000}", 2, id);
            }

            if (_value.status == 3)
            {
                getRwdDoneSprite.gameObject.SetActive(true);
                parentGO.name = string.Format("{0}000000{1:000}", 3, id);
            }

            RefTJArenaGift refArenaGift = RefTJArenaGift.GetRef(id);
            // When the gift or reward lookup fails, the labels keep whatever text the row showed
            // before, which matters because rows are reused.
            if (refArenaGift == null)
            {
                return;
            }

            winNumLabel.text = refArenaGift.Num.ToString();

            RefReward refReward = RefReward.GetReward(refArenaGift.Reward);
            if (refReward == null)
            {
                return;
            }

            // Only the count of the first reward entry is shown.
            rwdLabel.text = refReward.ItemCountList[0].ToString();
        }
    }

    UILabel totalWinNumLabel;

    UIButton closeButton;

    UITable table;
    GameObject itemPrefab;
    /// <summary>
    /// Row cache keyed by position in the reward list. It only grows, and rows beyond the current
    /// list length stay hidden.
    /// </summary>
    Dictionary<int, RewardItem> itemDict = new Dictionary<int, RewardItem>();

    protected override void OnInitUIControlLogic()
    {
        base.OnInitUIControlLogic();

        totalWinNumLabel = uiPrefab.GetChildControl<UILabel>("Lbl_WinTime");

        //Button
        closeButton = uiPrefab.GetChildControl<UIButton>("Btn_Out");
        EventDelegate.Set(closeButton.onClick, Close);

        table = uiPrefab.GetChildControl<UITable>("UISv_RankList/Panel/UIGrid");
        // Alphabetic sorting is what turns the status-coded row names from Init into the display
        // order.
        table.sorting = UITable.Sorting.Alphabetic;
        // Template row that every reward row is cloned from under the table.
        itemPrefab = uiPrefab.GetChildControl<Transform>("UISv_RankList/Panel/Container_Reward").gameObject;

        subUIPanels.Add(uiPrefab.GetChildControl<UIPanel>("UISv_RankList/Panel"));
    }

    protected override void OnPreOpen()
    {
        base.OnPreOpen();

        // These handlers live only while the window is open. Each of them matches an
        // UnregisterHandler call in OnPreClose with the same protocol pair and delegate.
        Singleton<ProtolHandler>.Instance.RegisterHandler(6,
            112,
            OnRefreshSkyArenaPanel,
            false);

        Singleton<ProtolHandler>.Instance.RegisterHandler(6,
            117,
            OnSkyAreneGiftList,
            false);

        Singleton<ProtolHandler>.Instance.RegisterHandler(6,
            118,
            OnUpdateSkyArenaList,
            false);

        Singleton<ProtolHandler>.Instance.RegisterHandler(6,
            119,
            OnFetchSkyArenaGift,
            false);

        RefreshUI();
    }

    protected override void OnPreClose()
    {
        base.OnPreClose();

        Singleton<ProtolHandler>.Instance.UnregisterHandler(6,
            112,
            OnRefreshSkyArenaPanel);

        Singleton<ProtolHandler>.Instance.UnregisterHandler(6,
            117,
            OnSkyAreneGiftList);

        Singleton<ProtolHandler>.Instance.UnregisterHandler(6,
            118,
            OnUpdateSkyArenaList);

        Singleton<ProtolHandler>.Instance.UnregisterHandler(6,
            119,
            OnFetchSkyArenaGift);
    }

    void RefreshUI()
    {
        // Every cached row is hidden first, so rows from a longer earlier list do not linger. For
        // example, after 5 rows and a new list of 3, rows 0–2 are re-initialised and shown, while
        // rows 3–4 stay hidden.
        foreach (var item in itemDict)
        {
            item.Value.SetActive(false);
        }

        int i = 0;
        foreach (var item in Singleton<SkyArenaMgr>.Instance.skyArenaRwdList)
        {
            RewardItem rwdItem = null;
            if (false == itemDict.TryGetValue(i, out rwdItem))
            {
                GameObject go = NGUITools.AddChild(table.gameObject, itemPrefab);
                rwdItem = new RewardItem(go);
                rwdItem.Init(item);
                // Keys are added in order from 0, so Count equals i whenever the lookup misses.
                itemDict.Add(itemDict.Count, rwdItem);
            }
            else
            {
                rwdItem.Init(item);
            }

            rwdItem.SetActive(true);
            ++i;
        }

        // Asks the UITable to lay out and re-sort its children again, applying the new row names.
        table.repositionNow = true;

        totalWinNumLabel.text = Singleton<SkyArenaMgr>.Instance.skyArenaData.winTotal.ToString();
    }

    void OnRefreshSkyArenaPanel(RenreVio.NetworkPacket _msg)
    {
        RefreshUI();
    }

    void OnSkyAreneGiftList(RenreVio.NetworkPacket _msg)
    {
        RefreshUI();
    }

    void OnUpdateSkyArenaList(RenreVio.NetworkPacket _msg)
    {
        RefreshUI();
    }

    void OnFetchSkyArenaGift(RenreVio.NetworkPacket _msg)
    {
        // The list is redrawn before the reply is checked, so it updates even when the fetch
        // failed.
        RefreshUI();

        c2g.S_FetchTJArenaGift.data recvData = _msg.GetPacketData<c2g.S_FetchTJArenaGift.data>();
        if (recvData.ret == core.ProtoEnum.GeneralErrorResult.GENERAL_SUCCESS)
        {
            RefTJArenaGift refGift = RefTJArenaGift.GetRef(recvData.id);
            if (refGift != null)
            {
                BaseWindowWrapper<GetRewardWindow>.Open();
                // The reward popup receives the gift's Reward id from the reference table, not
                // data from the packet.
                BaseWindowWrapper<GetRewardWindow>.instance.SetData(refGift.Reward);
            }
        }
    }
}
