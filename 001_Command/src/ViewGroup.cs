/*
 * Base card view: fills name, type, camp, skill icon, star rows and a 3D model preview from a
 * CardInfo. InitGroup must run first. It collects one star and one star-background object per
 * possible star level, sized from GeneralDefine when the instance is created. SetCardGroupValue
 * calls the virtual SetStar, so subclasses can restyle frames from the same values. SetPreview and
 * ClearGroup both destroy the current preview, so the slot holds one preview at most.
 */
using System;

using UnityEngine;


/// <summary>
/// 卡牌组
/// </summary>
public class ViewGroup : UIGroup
{
    public UILabelEx labelName;
    public UISprite spriteSkill;
    public UISprite spriteCamp;
    public UILabelEx lblType;
    public GameObject containerStar;
    public UITexture avatarBg;
    public UITexture avatar;
    public ModelPreview preview;
    /// <summary>
    /// Chooses between the two flag sets passed to CreateModelPreview.
    /// </summary>
    public bool defaultAnim = false;

    // 星级图片
    public GameObject[] spriteAvatarStar = new GameObject[Singleton<GeneralDefine>.Instance.MaxCardStarLevel];
    public GameObject[] spriteAvatarStarBg = new GameObject[Singleton<GeneralDefine>.Instance.MaxCardStarLevel];

    public override void InitGroup(GameObject _parent)
    {
        base.InitGroup(_parent);

        groupButton = NGUITools.AddMissingComponent<UIEventTrigger>(_parent);
        labelName = _parent.GetChildControl<UILabelEx>("Lbl_CardName");
        spriteSkill = _parent.GetChildControl<UISprite>("Spt_Skill");
        lblType = _parent.GetChildControl<UILabelEx>("Lbl_Type");
        containerStar = _parent.GetChildControl<Transform>("Container_StarLevel").gameObject;

        for (int i = 0; i != spriteAvatarStar.Length; ++i)
        {
            var path = string.Format("Container_StarLevel/Spt_Star{0}", i + 1);
            spriteAvatarStar[i] = _parent.GetChildControl<Transform>(path).gameObject;

            path = string.Format("Container_StarLevelBg/Spt_Star{0}", i + 1);
            spriteAvatarStarBg[i] = _parent.GetChildControl<Transform>(path).gameObject;
        }

        avatarBg = _parent.GetChildControl<UITexture>("Spt_Bg");
        avatar = _parent.GetChildControl<UITexture>("Tex_Avatar");
        spriteCamp = _parent.GetChildControl<UISprite>("Spt_Team");
    }

    public virtual void SetCardGroupValue(CardInfo _card, BaseWindow _window)
    {
        if (_card == null || _card.cardData == null)
        {
            ClearGroup();
            return;
        }
        sid = _card.sId;
        // StarLevel[1] is used as the maximum star count, which sets how many background stars are
        // shown.
        SetStar(_card.starLevel, _card.cardData.StarLevel[1]);
        RefIcon.SetSprite(spriteCamp, Singleton<GeneralDefine>.Instance.GetCampIcon(_card.cardData.CampType));

        SetPreview(_card.cardData);

        if (labelName != null)
        {
            if (Singleton<VersionMgr>.Instance.dealSpecialWord)
            {
                // With dealSpecialWord set, every "ー" in the name is replaced by "丨" before
                // display.
                labelName.text = "[b]" + _card.cardData.GetName().Replace("ー", "丨");
            }
            else
            {
                labelName.text = "[b]" + _card.cardData.GetName();
                
            }
        }
        if (lblType != null)
        {
            // The combat type ID, turned into a string, is used as the localization key.
            lblType.text = "[b]" + GameMessage.GetLang(_card.cardData.CombatTypeID.ToString());
        }

        var skillRef = RefSkillInfo.GetRefSkillInfo(_card.cardData.ActiveSkillID);
        if (skillRef != null)
        {
            RefIcon.SetSprite(spriteSkill, skillRef.IconId);
        }
    }

    protected override void ClearGroup()
    {
        base.ClearGroup();
        sid = 0;
        // Destroys the preview before dropping the reference, so a cleared slot keeps no model.
        ModelPreviewManager.Instance.DestroyModelPreview(preview, parent, avatar);
        preview = null;
    }

    protected void SetPreview(RefCard _cardData)
    {
        // Any existing preview is destroyed first, so refilling the slot never leaves two models.
        ModelPreviewManager.Instance.DestroyModelPreview(preview, parent, avatar);
        preview = null;
        if (defaultAnim)
        {
            preview = ModelPreviewManager.Instance.CreateModelPreview(_cardData, avatar, avatarBg,
                                                                       true, true, true);
        }
        else
        {
            preview = ModelPreviewManager.Instance.CreateModelPreview(_cardData, avatar, avatarBg,
                                                                      true, false, false);
        }
        if (preview != null)
        {
            // Drag and click on the whole slot are routed to the new preview, replacing listeners
            // from any earlier one.
            UIEventListener.Get(parent).onDrag = preview.DragAvatar;
            UIEventListener.Get(parent).onClick = preview.ClickAvatar;
        }
    }

    protected virtual void SetStar(int _starValue, int _maxStar)
    {
        // Both values must be between 0 and the array length, because the != loops would otherwise
        // index outside the arrays. With length 7, stars 3 and max 6, stars 1–3 and backgrounds
        // 1–6 are lit.
        for (int i = 0; i != _starValue; ++i)
        {
            spriteAvatarStar[i].SetActive(true);
        }

        for (int i = _starValue; i != spriteAvatarStar.Length; ++i)
        {
            spriteAvatarStar[i].SetActive(false);
        }

        for (int i = 0; i != _maxStar; ++i)
        {
            spriteAvatarStarBg[i].SetActive(true);
        }
        for (int i = _maxStar; i != spriteAvatarStarBg.Length; ++i)
        {
            spriteAvatarStarBg[i].SetActive(false);
        }
    }

    /// <summary>
    /// Empty hook; ViewCardchipGroup overrides it to show a count.
    /// </summary>
    public virtual void SetNumber(int _num)
    {

    }
}
