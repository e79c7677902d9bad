/*
 * Small view wrappers that bind to a prefab instance. InitGroup stores the root in parent, and
 * subclasses then look up child widgets by path under it. UIGroup holds a card sid, an optional
 * click trigger and effect helpers that attach to parent, so InitGroup has to run before they are
 * used. CombatViewGroup fills a battle card slot with portrait, quality, star level and a life
 * bar. ViewAvatarGroup shows a card's level, name, stars and model preview, and clears all of them
 * for a null card.
 */
using UnityEngine;

public class UIGroup
{
    public int sid;
    public UIEventTrigger groupButton;
    public GameObject parent;

    public virtual void InitGroup(GameObject _parent)
    {
        parent = _parent;
    }

    /// <summary>
    /// 清除Group赋值
    /// </summary>
    protected virtual void ClearGroup()
    {
        // Resets sid and empties every delegate list on the trigger, so a reused group keeps no
        // old handlers.
        sid = 0;
        if (groupButton != null)
        {
            groupButton.onHoverOver.Clear();
            groupButton.onHoverOut.Clear();
            groupButton.onPress.Clear();
            groupButton.onRelease.Clear();
            groupButton.onSelect.Clear();
            groupButton.onDeselect.Clear();
            groupButton.onClick.Clear();
            groupButton.onDoubleClick.Clear();
        }
    }

    /// <summary>
    /// 设置点击回调
    /// </summary>
    /// <param name="_callback"></param>
    public virtual void SetOnClickCall(EventDelegate.Callback _callback,bool oneShot = false)
    {
        if (groupButton != null)
        {
            // Earlier click handlers are cleared first, so the group keeps a single click
            // callback; oneShot removes it after its first call.
            groupButton.onClick.Clear();
            EventDelegate.Add(groupButton.onClick, _callback, oneShot);
        }
    }

    /// <summary>
    /// 设置点击回调
    /// </summary>
    /// <param name="_callback"></param>
    public virtual void SetOnClickCall(EventDelegate _callback,bool oneShot = false)
    {
        if (groupButton != null)
        {
            groupButton.onClick.Clear();
            EventDelegate.Add(groupButton.onClick, _callback, oneShot);
        }
    }

    public virtual void PlayEffect(BaseWindow window, string _effectName, float _scale = 1)
    {
        // The effect attaches to parent and is scaled by _scale, which defaults to 1. StopEffect
        // removes effects from the same object.
        UIWidgetEffect _widgetEffect = UIWidgetEffect.BeginEffect(window, _effectName, parent, true);
        _widgetEffect.ScaleEffect(_scale);
    }

    public virtual void StopEffect()
    {
        UIWidgetEffect.StopEffect(parent);
    }
}
public class CombatViewGroup : UIGroup, CardGroupInterface
{
    public UILabelEx starLevel;
    public UIGrid gridBuff;
    public UISprite portrait;
    public UISprite quality;
    public UIProgressBar lifebar;

    public override void InitGroup(GameObject _parent)
    {
        base.InitGroup(_parent);
        starLevel = _parent.GetChildControl<UILabelEx>("Lbl_StarLevel");
        // The click trigger sits on the root itself and is added only if missing.
        groupButton = NGUITools.AddMissingComponent<UIEventTrigger>(_parent);
        gridBuff = _parent.GetChildControl<UIGrid>("Grid_Buff");
        quality = _parent.GetChildControl<UISprite>("Spt_Quality");
        portrait = _parent.GetChildControl<UISprite>("Spt_Portrait");
        lifebar = _parent.GetChildControl<UIProgressBar>("UIPrg_Hp");
    }

    public virtual void SetCardGroupValue(CardInfo _card)
    {
        // A null card sets sid to 0, hides the life bar and blanks both sprites.
        sid = _card != null ? _card.sId : 0;
        if (_card != null)
        {
            portrait.color = Color.white;
            if (starLevel != null)
            {
                starLevel.text = _card.starLevel.ToString();
            }
            lifebar.gameObject.SetActive(true);
            RefIcon.SetSprite(portrait, RefModel.GetModel(_card.cardData.ModelID).GetIconID());
            RefIcon.SetSprite(quality, Singleton<GeneralDefine>.Instance.GetCardQualityColor(_card.quality));
            // A newly set card starts with a full bar.
            lifebar.value = 1.0f;
        }
        else
        {
            lifebar.gameObject.SetActive(false);
            RefIcon.SetSprite(portrait, string.Empty);
            RefIcon.SetSprite(quality, string.Empty);
        }
    }

    public void LifeProgress(int _cur,int _max)
    {
        // Casting to float avoids integer division: 30 of 120 gives 0.25.
        lifebar.value = _cur / (float)_max;
    }

    public void AddBuff()
    {
    }

    public void DeleteBuff()
    {
    }
}



// GOWindow使用
public class ViewAvatarGroup : UIGroup
{
    public UILabelEx cardLevel;
    public UILabelEx cardName;
    public UIGrid gridStar;
    public Transform avatarPoint;
    public ModelPreview preview;

    public override void InitGroup(GameObject _parent)
    {
        base.InitGroup(_parent);
        cardLevel = _parent.GetChildControl<UILabelEx>("Lbl_Lv");
        cardName = _parent.GetChildControl<UILabelEx>("Lbl_Name");
        gridStar = _parent.GetChildControl<UIGrid>("UIGrid_Star");
        avatarPoint = _parent.GetChildControl<Transform>("Point_Avatar");
    }

    public void SetCardGroupValue(CardInfo _card, int _sorting = 0)
    {
        sid = _card != null ? _card.sId : 0;

        if (_card == null)
        {
            ClearGroup();
            return;
        }

        cardLevel.text = GameMessage.GetLang("*CardLevel") + _card.level;
        cardName.text = _card.cardData.GetName();

        // Stars 0 to starLevel-1 are shown and the rest are hidden. With 3 stars in a 5-child
        // grid, children 0 to 2 show and 3 and 4 hide. The != loops expect starLevel to lie
        // between 0 and the child count.
        for (int _i = 0; _i != _card.starLevel; ++_i)
        {
            gridStar.transform.GetChild(_i).gameObject.SetActive(true);
        }

        for (int _i = _card.starLevel; _i != gridStar.transform.childCount; ++_i)
        {
            gridStar.transform.GetChild(_i).gameObject.SetActive(false);
        }

        // The grid is flagged to lay out the visible stars again.
        gridStar.repositionNow = true;

        ShowModel(_card, _sorting);
    }

    private void ShowModel(CardInfo _card, int _sorting = 0)
    {
        RefModel _model = RefModel.GetModel(_card.cardData.ModelID);
        if (_model != null)
        {
            var controler =NGUIModelPreview.CreatePreview(_card.cardData, _model.MainPreviewSize, avatarPoint, _sorting, true, true);
            //修复Bug:交替快速点击2个好友的头像导致角色身上标签出现问题
            UIEventListener.Get(parent).onClick = controler.ClickAvatar;
            // Plain assignment replaces the previous handlers, so the root forwards clicks and
            // drags only to the latest preview controller.
            UIEventListener.Get(parent).onDrag = controler.DragAvatar;
           
        }
    }

    private void ClearModel()
    {
        NGUIModelPreview.DestroyPreview(avatarPoint);
    }

    protected
        override void ClearGroup()
    {
        base.ClearGroup();
        cardLevel.text = string.Empty;
        cardName.text = string.Empty;

        // Clearing hides every star, then destroys the preview under avatarPoint.
        for (int _i = 0; _i != gridStar.transform.childCount; ++_i)
        {
            gridStar.transform.GetChild(_i).gameObject.SetActive(false);
        }

        ClearModel();
    }
}
