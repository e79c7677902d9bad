/*
 * A result popup for selling, melting, recasting or merging. OpenSuccessWindow or
 * OpenMergeResultWindow fills gold, expDust, the recycle type, the success flag and the card and
 * reward lists, then calls Open, whose OnOpen runs RefrehsWnd to set the title and build the rows.
 * Rows are pooled: card groups and reward groups are cloned from hidden templates only when a list
 * outgrows its pool, and leftover groups are hidden rather than destroyed. The return key closes
 * the popup while it is open.
 */
using UnityEngine;
using System.Collections.Generic;
using core;

public class RecyleSuccessWindow : BaseWindowWrapper<RecyleSuccessWindow>
{
    #region UIComponent

    UILabelEx lblTitle;   //标题
    UIButton btnSure;

    UIPanel itemPanel;
    UITable itemTable;
    UIScrollView itemSv;

    UILabelEx lblGold;//金币
    UILabelEx lblExpDust;
    #endregion UIComponent

    #region ResourceObject

    /// <summary>
    /// These fields are static, so all instances share them, and each UI setup reassigns them.
    /// </summary>
    static GameObject reward_Item_Template;
    static GameObject reward_Card_Template;
    #endregion ResourceObject

    #region ValueField

    List<RecyleRewardGroup> rewardItemGroupList = new List<RecyleRewardGroup>();
    List<CardItemGroup> cardGroupList = new List<CardItemGroup>();
    Recyle_Type recyleType;
    int gold;
    int expDust;
    /// <summary>
    /// Only a failed merge sets this to false; it only changes the title for the Merge type.
    /// </summary>
    bool success = true;
    #endregion ValueField

    List<RewardStruct> rsList = new List<RewardStruct>();
    List<CardInfo> cardList = new List<CardInfo>();

    protected override void OnInitUIControlLogic()
    {
        base.OnInitUIControlLogic();

		// The pools are emptied at setup, so groups cloned under an earlier prefab are never
		// reused.
		rewardItemGroupList.Clear ();
		cardGroupList.Clear ();

        lblTitle = uiPrefab.gameObject.GetChildControl<UILabelEx>("Spt_Bg/Lbl_Title");
        btnSure = uiPrefab.gameObject.GetChildControl<UIButton>("Btn_Sure");
        itemPanel = uiPrefab.GetChildControl<UIPanel>("UISv_Item/Panel");
        itemTable = itemPanel.gameObject.GetComponentInChildrenFast<UITable>();
        itemSv = itemPanel.gameObject.GetComponentInChildrenFast<UIScrollView>();
        if (itemTable != null)
        {
            itemTable.sorting = UITable.Sorting.Custom;
        }
        subUIPanels.Add(itemPanel);

        lblGold = uiPrefab.GetChildControl<UILabelEx>("Lbl_Gold");
        lblExpDust = uiPrefab.GetChildControl<UILabelEx>("Lbl_Exp");

        EventDelegate.Set(btnSure.onClick, Close);
        // Both templates are hidden; only clones made in RefrehsWnd are ever shown.
        reward_Item_Template = uiPrefab.GetChildControl<Transform>("UISv_Item/Prefab_Item").gameObject;
        reward_Item_Template.SetActive(false);
        reward_Card_Template = uiPrefab.GetChildControl<Transform>("UISv_Item/Prefab_Hero").gameObject;
        reward_Card_Template.SetActive(false);
    }

    protected override void OnPreOpen()
    {
        base.OnPreOpen();
        // Added before opening and removed in OnPreClose, so the return-key handler only acts
        // while the popup is open.
        EventDelegate.Add(Launch.OnClickReturn, DoClose);
    }

    protected override void OnPreClose()
    {
        base.OnPreClose();
        EventDelegate.Remove(Launch.OnClickReturn, DoClose);
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        RefrehsWnd();
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    public void OpenSuccessWindow(SellResultData _resultData)
    {
        gold = _resultData.itemInfo.gold;
        expDust = _resultData.itemInfo.expDust;
        recyleType = _resultData.type;
        success = true;


        // The lists are replaced on each call, so results from an earlier call never carry over.
        cardList = new List<CardInfo>();
        if (_resultData.itemInfo.refId != 0)
        {
            // This makes 1 + refCount identical cards. For example, a refCount of 2 gives three
            // level-1 cards, each at the card's first star level. If the card data is missing,
            // that card is silently skipped.
            for (int i = 0, refCount = 1 + _resultData.itemInfo.refCount; i < refCount; i++)
            {
                RefCard refCard = RefCard.GetCardData(_resultData.itemInfo.refId);
                if (refCard == null)
                    continue;
                CardInfo card = new CardInfo();
                card.level = 1;
                card.cardData = refCard;
                card.starLevel = card.cardData.StarLevel[0];
                cardList.Add(card);
            }
        }

        rsList = new List<RewardStruct>();
        if (_resultData.itemInfo.equipRefId != 0)
        {
            rsList.Add(new RewardStruct(PrizeType.Equip, _resultData.itemInfo.equipRefId, 1));
        }
        if (_resultData.itemInfo.soulCrystalCount > 0)
        {
            rsList.Add(new RewardStruct(RefUniformItem.GetRef(10), _resultData.itemInfo.soulCrystalCount));
        }
        if (_resultData.itemInfo.evolveStoneCount > 0)
        {
            rsList.Add(new RewardStruct(PrizeType.Item, 100, _resultData.itemInfo.evolveStoneCount));
        }
        // runeIdList and runeCountList are read in parallel by index, so the count list must be at
        // least as long as the id list.
        for (int i = 0; i < _resultData.itemInfo.runeIdList.Count; i++)
        {
            int refId = _resultData.itemInfo.runeIdList[i];
            int count = _resultData.itemInfo.runeCountList[i];
            rsList.Add(new RewardStruct(PrizeType.Rune, refId, count));
        }
        Open();
    }
    /// <summary>
    /// A merge result always has one main entry: successobjid on success, failedobjid on failure,
    /// as a rune or equipment depending on the composite type. A chip entry is added only when
    /// chipnum &gt; 0. For example, a failed equipment merge with chipnum 3 gives Equip failedobjid
    /// ×1 plus Equipchip failedchip ×3. Because expDust is set to 0, the exp label is hidden.
    /// </summary>
    public void OpenMergeResultWindow(c2g.S_CompositeItem.data _res)
    {
        gold = _res.gold;
        expDust = 0;
        recyleType = Recyle_Type.Merge;
        success = _res.success;

        cardList = new List<CardInfo>();

        rsList = new List<RewardStruct>();
        if (_res.success)
        {
            if (_res.type == core.ProtoEnum.ItemCompositeType.COMPOSITE_TYPE_RUNE)
            {
                rsList.Add(new RewardStruct(PrizeType.Rune, _res.successobjid, 1));
            }
            else
            {
                rsList.Add(new RewardStruct(PrizeType.Equip, _res.successobjid, 1));
            }
        }
        else
        {
            if (_res.type == core.ProtoEnum.ItemCompositeType.COMPOSITE_TYPE_RUNE)
            {
                rsList.Add(new RewardStruct(PrizeType.Rune, _res.failedobjid, 1));
            }
            else
            {
                rsList.Add(new RewardStruct(PrizeType.Equip, _res.failedobjid, 1));
            }
        }
        if (_res.chipnum > 0)
        {
            if (_res.type == core.ProtoEnum.ItemCompositeType.COMPOSITE_TYPE_RUNE)
            {
                rsList.Add(new RewardStruct(PrizeType.Rune, _res.failedchip, _res.chipnum));
            }
            else
            {
                rsList.Add(new RewardStruct(PrizeType.Equipchip, _res.failedchip, _res.chipnum));
            }
        }
        Open();
    }

    private void RefrehsWnd()
    {
        // A type with no case here keeps whatever title the label already had.
        switch (recyleType)
        {
            case Recyle_Type.Melt:
                lblTitle.text = GameMessage.GetLang("Recyle_Melt_Success");
                break;
            case Recyle_Type.Recast:
                lblTitle.text = GameMessage.GetLang("Recyle_Recast_Success");
                break;
            case Recyle_Type.Sell:
                lblTitle.text = GameMessage.GetLang("Recyle_Sell_Success");
                break;
            case Recyle_Type.Merge:
                if(success)
                    lblTitle.text = GameMessage.GetLang("Recyle_Merge_Success");
                else
                    lblTitle.text = GameMessage.GetLang("Recyle_Merge_Faild");
                break;
        }
        
        lblGold.text = gold.ToString();
        lblExpDust.text = expDust.ToString();
        // The gold and exp labels are hidden when their values are zero.
        lblGold.SetActive(gold > 0);
        lblExpDust.SetActive(expDust > 0);
        itemSv.Press(true);
        itemSv.ResetPosition();
        // group is a running index across both lists, used to name the rows. After two cards, the
        // first reward row is named "00000002".
        int group = 0;
        for (int i = 0; i < cardList.Count; i++)
        {
            // The pool grows only when this result has more cards than any earlier one.
            if (i >= cardGroupList.Count)
            {
                CardItemGroup cardItemGroup = new CardItemGroup();
                cardItemGroup.InitGroup(NGUITools.AddChild(itemTable.gameObject, reward_Card_Template));
                cardGroupList.Add(cardItemGroup);
            }
            cardGroupList[i].parent.gameObject.SetActive(true);
            cardGroupList[i].SetGroupValue(cardList[i]);
            cardGroupList[i].parent.name = group.ToString("D8");
            group++;
        }

        // Surplus card rows from an earlier, larger result are hidden, not destroyed.
        for (int i = cardList.Count; i < cardGroupList.Count; i++)
        {
            cardGroupList[i].parent.SetActive(false);
        }

        for (int i = 0; i < rsList.Count; i++)
        {
            RecyleRewardGroup _refGroup = null;
            if (i >= rewardItemGroupList.Count)
            {
                _refGroup = new RecyleRewardGroup();
                _refGroup.InitGroup(NGUITools.AddChild(itemTable.gameObject, reward_Item_Template));
                rewardItemGroupList.Add(_refGroup);
            }
            // This reads from the pool whether or not the group was just created, so new and
            // reused groups follow the same path.
            _refGroup = rewardItemGroupList[i];
            _refGroup.parent.SetActive(true);
            _refGroup.SetData(rsList[i]);
            _refGroup.parent.name = group.ToString("D8");
            group++;
        }
        for (int i = rsList.Count; i < rewardItemGroupList.Count; i++)
        {
            rewardItemGroupList[i].parent.SetActive(false);
        }
        // The table is marked for relayout so shown and hidden rows are repositioned.
        itemTable.repositionNow = true;
    }

    /// <summary>
    /// One card row in the result list, showing level, portrait, quality frame and star icons.
    /// </summary>
    public class CardItemGroup : UIGroup
    {
        #region Property

        public long sid;

        public UILabelEx lblLevel;
        public UISprite sptIcon;
        public UISprite sptItemBg;
        public UISprite sptQuality;
        /// <summary>
        /// The array length is fixed at construction from MaxCardStarLevel, and SetStar iterates
        /// over that length.
        /// </summary>
        public Transform[] starGroup = new Transform[GeneralDefine.Instance.MaxCardStarLevel];

        #endregion Property

        public override void InitGroup(GameObject _parent)
        {
            base.InitGroup(_parent);
            groupButton = NGUITools.AddMissingComponent<UIEventTrigger>(_parent);

            lblLevel = _parent.GetChildControl<UILabelEx>("Lbl_Lv");
            sptIcon = _parent.GetChildControl<UISprite>("Spt_Portrait");
            sptItemBg = _parent.GetChildControl<UISprite>("Spt_Bg");
            sptQuality = _parent.GetChildControl<UISprite>("Spt_Quality");
            for (int i = 0; i < starGroup.Length; i++)
            {
                // Stars are looked up by one-based child names, so index 0 maps to
                // "Spt_Star/Spt_Star1".
                starGroup[i] = _parent.GetChildControl<Transform>(string.Format("Spt_Star/Spt_Star{0}", i + 1));
            }
        }

        public virtual void SetGroupValue(CardInfo _card)
        {
            if (_card == null)
                return;
            lblLevel.SetActive(true);
            // "[b]" is NGUI bold markup placed before the level number.
            lblLevel.text = "[b]" + _card.level;
            RefIcon.SetSprite(sptIcon, RefModel.GetModel(_card.cardData.ModelID).GetIconID());
            // An awakened card shows the fixed "FightAwakeIcon" sprite in place of its quality
            // icon.
            RefIcon.SetSprite(sptQuality, _card.cardData.IsAwaken ? "FightAwakeIcon" : GeneralDefine.Instance.GetCardQualityIcon(_card.quality));
            SetStar(_card.starLevel);
        }

        /// <summary>
        /// SetStar shows the first _starLevel stars and hides the rest; for example, 3 with five
        /// slots shows indices 0–2 and hides 3–4. Missing star objects are skipped.
        /// </summary>
        private void SetStar(int _starLevel)
        {
            for (int i = 0; i < _starLevel; i++)
            {
                if (starGroup[i] != null)
                {
                    starGroup[i].gameObject.SetActive(true);
                }
            }
            for (int i = _starLevel; i < starGroup.Length; i++)
            {
                if (starGroup[i] != null)
                {
                    starGroup[i].gameObject.SetActive(false);
                }
            }
        }
    }
}
