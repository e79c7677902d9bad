/*
 * Card-chip view on ViewGroup that swaps seven edge sprites by the card's max star level and shows
 * the chip count in legend-style glyph tokens. SetCardGroupValue only forwards to the base, which
 * calls the SetStar override during its fill.
 */
using UnityEngine;

/// <summary>
/// 卡牌碎片页面组
/// </summary>
public class ViewCardchipGroup : ViewGroup
{
    public UILabelEx labelNumber;
    public UISprite edgeLeft;
    public UISprite edgeTop;
    public UISprite edgeTopRight;
    public UISprite edgeRight;
    public UISprite edgeBottmRight;
    public UISprite edgeBottm;
    public UISprite edgeBottmLeft;

    public override void InitGroup(GameObject _parent)
    {
        base.InitGroup(_parent);

        labelNumber = _parent.GetChildControl<UILabelEx>("Lbl_Number");
        edgeLeft = _parent.GetChildControl<UISprite>("CardsBackGround/Spt_LeftEdge");
        edgeTop = _parent.GetChildControl<UISprite>("CardsBackGround/Spt_TopEdge");
        edgeTopRight = _parent.GetChildControl<UISprite>("CardsBackGround/Spt_TopRightEdge");
        edgeRight = _parent.GetChildControl<UISprite>("CardsBackGround/Spt_RightEdge");
        edgeBottmRight = _parent.GetChildControl<UISprite>("CardsBackGround/Spt_BottomRightEdge");
        edgeBottm = _parent.GetChildControl<UISprite>("CardsBackGround/Spt_BottomEdge");
        edgeBottmLeft = _parent.GetChildControl<UISprite>("CardsBackGround/Spt_BottomLeftEdge");
    }

    public override void SetCardGroupValue(CardInfo _card, BaseWindow _window)
    {
        base.SetCardGroupValue(_card, _window);
    }

    protected override void SetStar(int _starValue, int _maxStar)
    {
        base.SetStar(_starValue, _maxStar);

        // Only max star levels 7 and 6 change the edges; any other value leaves the edge sprites
        // as they were.
        if (_maxStar == 7) // 金色碎片
        {
            RefIcon.SetSprite(edgeLeft, "GoldFragLeftBorder");
            RefIcon.SetSprite(edgeTop, "GoldFragTopBorder");
            RefIcon.SetSprite(edgeTopRight, "GoldFragTopRightBorder");
            RefIcon.SetSprite(edgeRight, "GoldFragRightBorder");
            RefIcon.SetSprite(edgeBottmRight, "GoldFragBottomRightBorder");
            RefIcon.SetSprite(edgeBottm, "GoldFragBottomBorder");
            RefIcon.SetSprite(edgeBottmLeft, "GoldFragBottomLeftBorder");

        }
        else if (_maxStar == 6) // 银色碎片
        {
            RefIcon.SetSprite(edgeLeft, "SliverFragLeftBorder");
            RefIcon.SetSprite(edgeTop, "SliverFragTopBorder");
            RefIcon.SetSprite(edgeTopRight, "SliverFragTopRightBorder");
            RefIcon.SetSprite(edgeRight, "SliverFragRightBorder");
            RefIcon.SetSprite(edgeBottmRight, "SliverFragBottomRightBorder");
            RefIcon.SetSprite(edgeBottm, "SliverFragBottomBorder");
            RefIcon.SetSprite(edgeBottmLeft, "SliverFragBottomLeftBorder");
        }
    }

    /// <summary>
    /// The base hook is empty; this override fills the number label.
    /// </summary>
    public override void SetNumber(int _num)
    {
        base.SetNumber(_num);

        string str = "LegendX";
        string legendNum = _num.ToString();
        // Each digit adds its own token: 25 becomes "LegendXLegend2Legend5".
        for (int i = 0; i < legendNum.Length; ++i)
        {
            str = str + "Legend" + legendNum[i];
        }
        labelNumber.text = str;
    }
}
