/*
 * Shows the cards linked to one equipment id, reusing row objects between calls. SetData hides
 * every existing row, then fills rows in list order, creating new ones from the template only when
 * the list outgrows the pool. It marks each row as unlocked or not, asks the table to lay out
 * again and opens the window.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class EquipFateWindow : BaseWindowWrapper<EquipFateWindow>
{
    private UISprite sptTip;
    private UIButton btnClose;
    private UIPanel panel;
    private UITable tabCard;
    private GameObject cardPrefab;
    private List<UIEquipFateGroup> cardProxyList = new List<UIEquipFateGroup>();

    protected override void OnOpen()
    {
        base.OnOpen();
        // The return-key hook is added on open and removed on close, keeping a single handler
        // while the window is shown.
        EventDelegate.Add(Launch.OnClickReturn, DoClose);
    }

    protected override void OnClose()
    {
        base.OnClose();
        EventDelegate.Remove(Launch.OnClickReturn, DoClose);
    }

    protected override void OnInitUIControlLogic()
    {
        btnClose = uiPrefab.GetChildControl<UIButton>("Btn_Out");
        sptTip = uiPrefab.GetChildControl<UISprite>("Spt_Info");
        panel = uiPrefab.GetChildControl<UIPanel>("UISv_People/Panel");

        tabCard = uiPrefab.GetChildControl<UITable>("UISv_People/Panel/UIGrid");
        cardPrefab = uiPrefab.GetChildControl<Transform>("UISv_People/Panel/RoleTemplate").gameObject;
        cardProxyList.Clear();

        subUIPanels.Add(panel);
        // Alphabetic sorting orders rows by child object name whenever the table repositions.
        tabCard.sorting = UITable.Sorting.Alphabetic;

        EventDelegate.Set(btnClose.onClick, DoClose);
    }

    public void SetData(int _equipId)
    {
        List<CardManualData> _fateList = Singleton<CardManualMgr>.Instance.GetEquipFateList(_equipId);
        // The empty-list tip is shown only when no card is linked to this equipment.
        sptTip.gameObject.SetActive(_fateList.Count == 0);

        // add cards tis sys
        int _addNum = cardProxyList.Count;
        for (int i = 0; i < cardProxyList.Count; i++)
        {
            UIEquipFateGroup proxy = cardProxyList[i];
            proxy.parent.gameObject.SetActive(false);
        }

        List<int> _idList = Singleton<CardManualMgr>.Instance.unlockCardsList;
        for (int i = 0; i < _fateList.Count; i++)
        {
            CardManualData _info = _fateList[i];
            UIEquipFateGroup proxy;
            if (i >= _addNum)
            {
                proxy = new UIEquipFateGroup();
                GameObject item = NGUITools.AddChild(tabCard.gameObject, cardPrefab);
                proxy.InitGroup(item);
                cardProxyList.Add(proxy);
            }
            else
            {
                proxy = cardProxyList[i];
            }
            // A row counts as unlocked when its card id is in CardManualMgr's unlockCardsList.
            bool isUnLock = _idList.Contains(_info.card.ID);
            proxy.SetCardGroupValue(_info, isUnLock);
            proxy.parent.gameObject.SetActive(true);
        }
        tabCard.repositionNow = true;
        DoOpen();
    }
}
