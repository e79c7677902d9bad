/*
 * Fills one first-purchase gift entry with its count, icon, and quality frame, where shards get
 * the chip frame. It also passes the same reward into the FirstBuyWindow ItemGroup at the matching
 * index. A card reward with data found additionally fills and shows that window's card preview.
 * For this to work, FirstBuyWindow must already exist and have rwdItemUI[_index] created.
 */
using UnityEngine;

public class GiftItemGroup : UIGroup
{

    private UILabelEx lblGiftNum;
    private UISprite sprit;
    private UISprite quality;

    public override void InitGroup(GameObject _parent)
    {
        base.InitGroup(_parent);
        lblGiftNum = _parent.GetChildControl<UILabelEx>("Lbl_Num");
        sprit = _parent.GetChildControl<UISprite>("Spt_Item");
        quality = _parent.GetChildControl<UISprite>("Spt_Quality");
    }

    public void Show(bool _show)
    {
        parent.gameObject.SetActive(_show);
    }

    public void SetGroupValue(RefUniformItem _itemInfo, int _count, int _index)
    {
        lblGiftNum.text = _count.ToString();
        RefIcon.SetSprite(sprit, _itemInfo.IconID);
        RewardStruct rs = new RewardStruct(_itemInfo, _count);
        // Shards and whole items use separate quality frame sets, both chosen by the reward's
        // quality.
        bool IsChip = ItemMgr.IsChip(_itemInfo.ItemType, _itemInfo.ItemID);
        RefIcon.SetSprite(quality,
                IsChip ? Singleton<GeneralDefine>.Instance.GetChipQualityIcon(rs.quality)
                        : Singleton<GeneralDefine>.Instance.GetQualityIcon(rs.quality));

        // Relies on rwdItemUI[_index] already being created for this index; the icon is shown
        // without its count.
        BaseWindowWrapper<FirstBuyWindow>.instance.rwdItemUI[_index].SetGroupValue(rs, false);

        //如果类型类型为卡牌则要初始化卡牌模型   
        if (_itemInfo.ItemType == PrizeType.Card)
        {
            //有配表错误导致取不到数据的可能
            RefCard cardInfo = RefCard.GetCardData(_itemInfo.ItemID);
            // Card data can be missing because of table errors. In that case the preview stays in
            // whatever state it was in.
            if (cardInfo != null)
            {
                BaseWindowWrapper<FirstBuyWindow>.instance.viewCardGroup.parent.SetActive(true);
                CardInfo card = new CardInfo();
                card.level = cardInfo.CardLevel;
                // StarLevel[0] is used only when the list has at least two entries. Otherwise the
                // error is logged and starLevel keeps the CardInfo default.
                if (cardInfo.StarLevel.Count >= 2)
                {
                    card.starLevel = cardInfo.StarLevel[0];
                }
                else
                {
                    Debug.LogError("CardID:  " + cardInfo.ID + "\t\tStarLevel.Count:  " + cardInfo.StarLevel.Count);
                }
                card.cardData = cardInfo;
                BaseWindowWrapper<FirstBuyWindow>.instance.viewCardGroup.SetCardGroupValue(card, BaseWindowWrapper<FirstBuyWindow>.instance);
            }
        }
        

    }
}
