/*
 * Fills one card slot widget from a CardInfo. InitGroup looks up child sprites, labels and star
 * transforms under the given parent and then calls ClearGroup. SetCardGroupValue either hides and
 * clears the slot for a null card or shows its level, portrait, quality frame, element icon and
 * stars. SetStar draws the star row from the bound card, and PlayAllelopathyEffect compares an
 * enemy element with the card's element to play effects on the slot. InitGroup must run before any
 * other call, because every other method uses the controls it looks up.
 */
using UnityEngine;
using c2g;
using core;

public class UIBaseCardGroup : UIGroup, CardGroupInterface
{
    public UILabelEx cardLevel;			//卡牌等级
    public UISprite qualitySprite;		//卡牌品质
    public UISprite portraitSprite;		//卡牌头像
    public UISprite elementType;        //卡牌元素类型
    public UISprite checkedSprite;      //选中遮罩
    public UISprite teamIcon;           //卡牌队标
    protected UISprite sptFlag;			//小旗子

    public CardInfo card;
    public Transform spriteStar;
    /// <summary>
    /// Sized once from MaxCardStarLevel when the object is created. InitGroup fills slot i from the
    /// child path Spt_Star/Spt_Star(i+1), so index 0 maps to Spt_Star1.
    /// </summary>
    public Transform[] starGroup = new Transform[Singleton<GeneralDefine>.Instance.MaxCardStarLevel];

    public override void InitGroup(GameObject _parent)
    {
        base.InitGroup(_parent);

        // Adds the trigger only if the parent lacks one, so calling InitGroup again on the same
        // object reuses it.
        groupButton = NGUITools.AddMissingComponent<UIEventTrigger>(_parent);
        //控件初始化对象
        qualitySprite = _parent.GetChildControl<UISprite>("Spt_Quality");
        cardLevel = _parent.GetChildControl<UILabelEx>("Lbl_Lv");
        portraitSprite = _parent.GetChildControl<UISprite>("Spt_Portrait");
        elementType = _parent.GetChildControl<UISprite>("Spt_Element");
        elementType.enabled = false;
        checkedSprite = _parent.GetChildControl<UISprite>("Spt_Checked");
        teamIcon = _parent.GetChildControl<UISprite>("Spt_Sign");
        spriteStar = _parent.GetChildControl<Transform>("Spt_Star");
        for (int i = 0; i < starGroup.Length; i++)
        {
            starGroup[i] = _parent.GetChildControl<Transform>("Spt_Star" + "/" + "Spt_Star" + (i + 1));
        }
        sptFlag = _parent.GetChildControl<UISprite>("Spt_Flag");
        //对象初始化
        ClearGroup();
    }

    protected override void ClearGroup()
    {
        base.ClearGroup();
        SetCheckSprite(string.Empty);
        qualitySprite.SetSprite(string.Empty);
        //默认卡牌头像为白色，兼容模糊效果
        portraitSprite.color = Color.white;
        portraitSprite.SetSprite(string.Empty);
        //默认卡牌元素类型图标为空
        elementType.SetSprite(string.Empty);
        cardLevel.text = string.Empty;
        // With star level 0 the first loop in SetStar does not run, so the bound card is not read
        // and this call works while card is still null.
        SetStar(0);
        teamIcon.SetSprite(string.Empty);
    }

    public virtual void SetCardGroupValue(CardInfo _card)
    {
        // A null card leaves sid at 0 and deactivates the whole slot before clearing it, so
        // callers can pass null to empty a slot.
        sid = _card != null ? _card.sId : 0;
        card = _card;
        parent.SetActive(!(_card == null));
        if (_card == null)
        {
            ClearGroup();
            return;
        }
        // The [b] prefix is NGUI bold markup, so the level renders as bold text.
        cardLevel.text = "[b]" + _card.level;

        portraitSprite.SetSprite(RefModel.GetModel(_card.cardData.ModelID).GetIconID());
        // Awakened cards use the FightAwakeIcon frame; all other cards pick their frame by
        // quality.
        qualitySprite.SetSprite(_card.cardData.IsAwaken ? "FightAwakeIcon" : Singleton<GeneralDefine>.Instance.GetCardQualityIcon(_card.quality));
        elementType.SetSprite(Singleton<GeneralDefine>.Instance.GetElementIcon(_card.cardData.ElementID));
        SetStar(card.starLevel);
    }
    public void SetCheckSprite(string _iconID)
    {
        if (checkedSprite != null)
        {
            checkedSprite.gameObject.SetActive(true);
        }
        checkedSprite.SetSprite(_iconID);
    }
    /// <summary>
    /// Shows the first _starLevel stars and hides the rest, so _starLevel must not exceed
    /// starGroup.Length. Whether the stars use StarMax or StarNormal depends on the bound card, not
    /// on _starLevel: all shown stars use StarMax only when card.starLevel equals the card data's
    /// StarLevel[1]. Example with five slots and _starLevel 3: slots 0 to 2 are shown and slots 3
    /// and 4 are hidden.
    /// </summary>
    public void SetStar(int _starLevel)
    {

        for (int i = 0; i < _starLevel; i++)
        {
            if (starGroup[i] != null)
            {
                // Passing true includes inactive children, so children hidden by an earlier call
                // are found and shown again. The list also holds the star's own transform, which
                // the else branch turns off; the SetActive(true) after the branch turns it back
                // on.
                Transform[] childeren = starGroup[i].GetComponentsInChildren<Transform>(true);
                if (card.starLevel == card.cardData.StarLevel[1])
                {

                    starGroup[i].gameObject.GetComponent<UISprite>().SetSprite("StarMax");
                    foreach (Transform child in childeren)
                    {
                        child.gameObject.SetActive(true);
                    }
                    

                }
                else
                {
                    starGroup[i].gameObject.GetComponent<UISprite>().SetSprite("StarNormal");
                    foreach (Transform child in childeren)
                    {
                        child.gameObject.SetActive(false);
                    }
                }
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
    /// <summary>
    /// Swaps the first _starLevel stars to the StarNormal sprite without changing which stars or
    /// children are active.
    /// </summary>
    public void SetStarNormal(int _starLevel)
    { 
        for (int i = 0; i < _starLevel; i++)
        {           
                starGroup[i].gameObject.GetComponent<UISprite>().SetSprite("StarNormal");
        }
    }

    public void PlayAllelopathyEffect(ElementType _enemyType, BaseWindow window)
    {
        // Stops effects already running on the slot first, so switching enemies does not stack
        // effects. Relationship types other than the two handled leave the slot with no effect. A
        // card must be bound.
        StopEffect();
        RelationshipType relationshiptype = ElementLevelMgr.CheckRelationshipType(_enemyType, card.cardData.ElementID);
        RestrainEffect(relationshiptype, window);
    }
    public void RestrainEffect(RelationshipType _type,BaseWindow _window)
    {
        // Both handled cases start one effect on the slot parent and one arrow effect on the
        // portrait; they differ only in the effect names.
        if (_type == RelationshipType.Restriction_To)
        {
            UINormalEffect.BeginEffect(_window, "UI_Card_TopArticle_2", parent, 0, 10000);
            UINormalEffect.BeginEffect(_window, "UI_Card_JT_Up", this.portraitSprite.gameObject, 0, 10000, true);
        }
        else if (_type == RelationshipType.Be_Restriction)
        {
            UINormalEffect.BeginEffect(_window, "UI_Card_TopArticle_3", parent, 0, 10000);
            UINormalEffect.BeginEffect(_window, "UI_Card_JT_Down", this.portraitSprite.gameObject, 0, 10000, true);
        }
    }
    public void StopEffect()
    {
        // Stops effects on the same two objects that RestrainEffect starts them on.
        UINormalEffect.StopEffect(parent);
        UINormalEffect.StopEffect(this.portraitSprite.gameObject);
    }
}
