/*
 * Full card view built on ViewGroup. After the base fill, it adds element, quality, a quality
 * effect and the level label. SetStar recolours nine frame sprites as gold, silver or bronze from
 * the card's max star level. ClearGroup stops the quality effect that SetCardGroupValue starts.
 */
using UnityEngine;


/// <summary>
/// 卡牌组
/// </summary>
public class ViewCardGroup : ViewGroup
{
    public UILabelEx labelLevel;
    public UISprite spriteQuality;
    public UISprite spriteElement;
    public UISprite qualityLeft;
    public UISprite qualityRight;
    public UISprite qualityCenter;

    public UISprite edgeRight;
    public UISprite edgeBottm;
    public UISprite edgeLeft;
    public UISprite circleLeft;
    public UISprite circleRight;
    public UISprite edgeType;

    public override void InitGroup(GameObject _parent)
    {
        base.InitGroup(_parent);

        labelLevel = _parent.GetChildControl<UILabelEx>("Lbl_HeroLevel");
        spriteQuality = _parent.GetChildControl<UISprite>("Spt_Quality");
        spriteElement = _parent.GetChildControl<UISprite>("Spt_Element");

        qualityLeft = _parent.GetChildControl<UISprite>("CardsBackGround/Spt_LeftLace");
        qualityRight = _parent.GetChildControl<UISprite>("CardsBackGround/Spt_RightLace");
        qualityCenter = _parent.GetChildControl<UISprite>("CardsBackGround/Spt_MiddleLace");
        edgeRight = _parent.GetChildControl<UISprite>("CardsBackGround/Spt_RightEdge");
        edgeBottm = _parent.GetChildControl<UISprite>("CardsBackGround/Spt_BottomEdge");
        edgeLeft = _parent.GetChildControl<UISprite>("CardsBackGround/Spt_LeftEdge");
        circleLeft = _parent.GetChildControl<UISprite>("CardsBackGround/Spt_Border01");
        circleRight = _parent.GetChildControl<UISprite>("CardsBackGround/Spt_Border02");
        edgeType = _parent.GetChildControl<UISprite>("CardsBackGround/Spt_TypeBg");
    }

    public override void SetCardGroupValue(CardInfo _card, BaseWindow _window)
    {
        // For a null card the base calls ClearGroup, which resolves to this class's override and
        // stops the effect; the early return below then skips the rest.
        base.SetCardGroupValue(_card, _window);
        if (_card == null || _card.cardData == null)
            return;
        RefIcon.SetSprite(spriteElement, Singleton<GeneralDefine>.Instance.GetElementIcon(_card.cardData.ElementID));
        RefIcon.SetSprite(spriteQuality, Singleton<GeneralDefine>.Instance.GetDetailQualityIcon(_card.quality));
        // The effect name is "UI_Card" followed by the mapped quality value, attached to the
        // quality sprite, which ClearGroup later targets when stopping it.
        UIWidgetEffect.BeginEffect(_window, "UI_Card" + Singleton<GeneralDefine>.Instance.GetCardQualityToQuality(_card.quality)
            , spriteQuality.gameObject, true);
        if (labelLevel != null)
        {
            // Written with the bold tag, for example "[b]Lv.12".
            labelLevel.text = "[b]" + "Lv." + _card.level;
        }
    }
    protected override void ClearGroup()
    {
        base.ClearGroup();
        UIWidgetEffect.StopEffect(spriteQuality.gameObject);
    }


    protected override void SetStar(int _starValue, int _maxStar)
    {
        base.SetStar(_starValue, _maxStar);

        // A max star level of 7 selects gold frames, 6 selects silver, and any other value falls
        // back to bronze, so every call sets all nine sprites.
        if (_maxStar == 7) //金卡
        {
            RefIcon.SetSprite(qualityCenter, "QualityGoldBorder");
            RefIcon.SetSprite(qualityLeft, "QualityGoldEdge");
            RefIcon.SetSprite(qualityRight, "QualityGoldEdge");
            RefIcon.SetSprite(edgeRight, "GoldLeftBorder");
            RefIcon.SetSprite(edgeBottm, "GoldBottomLine");
            RefIcon.SetSprite(edgeLeft, "GoldLeftBorder");
            RefIcon.SetSprite(circleLeft, "GoldRoundFrame");
            RefIcon.SetSprite(circleRight, "GoldRoundFrame");
            RefIcon.SetSprite(edgeType, "GoldTypeBg");
        }
        else if (_maxStar == 6) // 银卡
        {
            RefIcon.SetSprite(qualityCenter, "QualitySilverBorder");
            RefIcon.SetSprite(qualityLeft, "QualitySilverEdge");
            RefIcon.SetSprite(qualityRight, "QualitySilverEdge");
            RefIcon.SetSprite(edgeRight, "SliverLeftBorder");
            RefIcon.SetSprite(edgeBottm, "SliverBottomLine");
            RefIcon.SetSprite(edgeLeft, "SliverLeftBorder");
            RefIcon.SetSprite(circleLeft, "SliverRoundFrame");
            RefIcon.SetSprite(circleRight, "SliverRoundFrame");
            RefIcon.SetSprite(edgeType, "SliverTypeBg");
        }
        else //铜卡
        {
            RefIcon.SetSprite(qualityCenter, "QualityBronzeBorder");
            RefIcon.SetSprite(qualityLeft, "QualityBronzeEdge");
            RefIcon.SetSprite(qualityRight, "QualityBronzeEdge");
            RefIcon.SetSprite(edgeRight, "BronzeLeftBorder");
            RefIcon.SetSprite(edgeBottm, "BronzeBottomLine");
            RefIcon.SetSprite(edgeLeft, "BronzeLeftBorder");
            RefIcon.SetSprite(circleLeft, "BronzeRoundFrame");
            RefIcon.SetSprite(circleRight, "BronzeRoundFrame");
            RefIcon.SetSprite(edgeType, "BronzeTypeBg");
        }
    }
}
