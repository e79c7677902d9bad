/*
 * Lets the player pick a new head icon from three sections: system, hero and awakened icons.
 * RefreshUI runs at init and again before each opening. It fills each section's table from
 * GameSettingMgr's icon list for that type, reusing icon slots cached per type and slot index. The
 * hero and awakened sections are replaced by a tip when their list is empty or the player owns no
 * qualifying card. Clicking an icon sends the change request for its card id and closes the
 * window.
 */
using UnityEngine;
using System.Collections.Generic;


public class PlayerChangeHeadPicWindow : BaseWindowWrapper<PlayerChangeHeadPicWindow>
{
    private enum eIconType
    {
        /// <summary>
        /// Values 1 to 3 serve as dictionary keys and are passed as a byte to GetHeaderIconList.
        /// </summary>
        eIT_System = 1,
        eIT_Hero = 2,
        eIT_Awake = 3,
    }



    private UIButton closeButton;
    private GameObject iconPrefab;
    private UITable topTable;
    private UITable sysIconTable;
    private UITable heroIconTable;
    private UITable awakeIconTable;
    private UILabel heroTipLabel;
    private UILabel awakeTipLabel;
    /// <summary>
    /// The outer key is the icon type and the inner key is the slot index; slots are created once
    /// and reused on later refreshes.
    /// </summary>
    private Dictionary<int, Dictionary<int, HeadPicIconUI>> headIconUIDicts = new Dictionary<int, Dictionary<int, HeadPicIconUI>>();


    protected override void OnInitUIControlLogic()
    {
        base.OnInitUIControlLogic();

        closeButton = uiPrefab.GetChildControl<UIButton>("Btn_Close");
        EventDelegate.Set(closeButton.onClick, Close);

        iconPrefab = uiPrefab.GetChildControl<Transform>("Prefab_HeadPic").gameObject;
        iconPrefab.SetActive(false);

        topTable = uiPrefab.GetChildControl<UITable>("UISv_Head/Panel/UIGrid");

        sysIconTable = uiPrefab.GetChildControl<UITable>("UISv_Head/Panel/UIGrid/Container_Type1/List");
        heroIconTable = uiPrefab.GetChildControl<UITable>("UISv_Head/Panel/UIGrid/Container_Type2/List");
        awakeIconTable = uiPrefab.GetChildControl<UITable>("UISv_Head/Panel/UIGrid/Container_Type3/List");

        heroTipLabel = uiPrefab.GetChildControl<UILabel>("UISv_Head/Panel/UIGrid/Container_Type2/Lbl_Tip2");
        awakeTipLabel = uiPrefab.GetChildControl<UILabel>("UISv_Head/Panel/UIGrid/Container_Type3/Lbl_Tip2");

        subUIPanels.Add(uiPrefab.GetChildControl<UIPanel>("UISv_Head/Panel"));


        RefreshUI();
    }

    protected override void OnPreOpen()
    {
        base.OnPreOpen();
        EventDelegate.Add(Launch.OnClickReturn, DoClose);
        RefreshUI();
    }

    protected override void OnPreClose()
    {
        base.OnPreClose();
        EventDelegate.Remove(Launch.OnClickReturn, DoClose);
    }

    private void RefreshUI()
    {
        RefreshIconTable(eIconType.eIT_System, sysIconTable);
        RefreshIconTable(eIconType.eIT_Hero, heroIconTable);
        RefreshIconTable(eIconType.eIT_Awake, awakeIconTable);

        // Marks the outer table for repositioning after the three sections have been resized.
        topTable.repositionNow = true;
    }

    private void RefreshIconTable(eIconType _eIT, UITable _table)
    {
        // Types outside 1 to 3, or a missing table, are ignored.
        if (_eIT < eIconType.eIT_System || _eIT > eIconType.eIT_Awake || null == _table)
            return;

        Dictionary<int, HeadPicIconUI> headIconDict = null;
        if (!headIconUIDicts.TryGetValue((int)_eIT, out headIconDict))
        {
            headIconDict = new Dictionary<int, HeadPicIconUI>();
            headIconUIDicts.Add((int)_eIT, headIconDict);
        }

        List<int> cardIdList = Singleton<GameSettingMgr>.Instance.GetHeaderIconList((byte)_eIT);

        // The system section never sets this flag, so it always shows its icons.
        bool isNoIconShow = false;
        if (_eIT == eIconType.eIT_Hero)
        {
            isNoIconShow = cardIdList.Count == 0 || !IsShowHeroIcon();
            heroTipLabel.gameObject.SetActive(isNoIconShow);
        }

        if (_eIT == eIconType.eIT_Awake)
        {
            isNoIconShow = cardIdList.Count == 0 || !IsShowAwakeIcon();
            awakeTipLabel.gameObject.SetActive(isNoIconShow);
        }

        for (int i = 0; i < cardIdList.Count; ++i)
        {
            HeadPicIconUI iconUI = null;
            // Slots are looked up by index; a new one is named by its 1-based position, so the
            // third slot becomes "3".
            if (!headIconDict.TryGetValue(i, out iconUI))
            {
                GameObject iconGO = NGUITools.AddChild(_table.gameObject, iconPrefab);
                iconUI = new HeadPicIconUI(iconGO);
                iconGO.name = (headIconDict.Count + 1).ToString();
                headIconDict.Add(headIconDict.Count, iconUI);
            }
            iconUI.Init(cardIdList[i]);
            // Init activates the slot, and this call hides it again when the section shows its tip
            // instead.
            iconUI.SetActive(!isNoIconShow);
        }

        UISprite bg = _table.GetComponent<UISprite>();

        if (!isNoIconShow)
        {
            /*                             修改表格高度                     */
            int row = 1;//数据行数
            // Seven icons fit per row, rounded up, at 200 units per row: 15 icons give 15/7 + 1 =
            // 3 rows and a height of 600, while 14 give exactly 2 rows and 400.
            if (cardIdList.Count % 7 == 0)
            {
                row = cardIdList.Count / 7;
            }
            else
            {
                row = cardIdList.Count / 7 + 1;
            }
            // An empty list gives 0 rows, which is clamped to 1 so the background keeps a single
            // row's height.
            if (row < 1)
            {
                row = 1;
            }
            bg.SetDimensions(bg.width, 200 * (row));
        }
        else
        {
            // With the tip shown, the background keeps the single-row height of 200.
            bg.SetDimensions(bg.width, 200);
        }

        /*                             修改表格高度END                     */
        _table.Reposition();
        _table.repositionNow = true;
    }
    private bool IsShowHeroIcon()
    {
        foreach (var card in Singleton<CardListMgr>.Instance.cardList)
        {
            if (card != null)
            {
                // Any one card of quality 7 or higher unlocks the hero section.
                if (card.quality >= 7)
                    return true;
            }

        }
        return false;
    }
    private bool IsShowAwakeIcon()
    {
        foreach (var card in Singleton<CardListMgr>.Instance.cardList)
        {
            if (card != null)
            {
                // Any one awakened card unlocks the awakened section.
                if (card.cardData.IsAwaken)
                    return true;
            }

        }
        return false;
    }

    /// <summary>
    /// Wraps one icon slot; its click handler reads cardId at click time, so a reused slot sends
    /// whatever id Init set last.
    /// </summary>
    class HeadPicIconUI
    {
        GameObject parentGO = null;
        UISprite iconSprite;
        UIEventTrigger eventTrigger;

        int cardId;

        public HeadPicIconUI(GameObject _parentGO)
        {
            parentGO = _parentGO;
            eventTrigger = parentGO.AddMissingComponent<UIEventTrigger>();
            EventDelegate.Set(eventTrigger.onClick, () =>
            {
                Singleton<GameSettingMgr>.Instance.SendChangePlayerIcon(cardId);
                // Closes right after sending, without waiting for a reply.
                Close();
            });
            iconSprite = parentGO.GetChildControl<UISprite>("Spt_Icon");
        }

        public void Init(int _cardId)
        {
            cardId = _cardId;
            RefIcon.SetSprite(iconSprite, cardId);
            parentGO.SetActive(true);
        }

        public void SetActive(bool _val)
        {
            parentGO.SetActive(_val);
        }

    }
}
