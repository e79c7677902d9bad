/*
 * Skill slot that shows a skill's icon and a "Lv." label and shows the skill description while
 * pressed. InitGroup must run first because it adds the event trigger. SetSkillGroupValue then
 * either clears the slot or fills it and wires the press and release handlers to that trigger. The
 * press handler looks the skill up again through sid.
 */
using UnityEngine;
using System;

/// <summary>
/// 技能页面组
/// </summary>
public class UISkillGroup : UIGroup, SkillGroupInterface
{
    private UILabelEx skilllevel;
    private UISprite skillSprite;

    public override void InitGroup(UnityEngine.GameObject _parent)
    {
        base.InitGroup(_parent);

        groupButton = NGUITools.AddMissingComponent<UIEventTrigger>(_parent);
        skilllevel = _parent.GetChildControl<UILabelEx>("Lbl_Lv");
        skillSprite = _parent.GetChildControl<UISprite>("Spt_Skill");
    }

    protected override void ClearGroup()
    {
        base.ClearGroup();

        RefIcon.SetSprite(skillSprite, string.Empty);

        if (skilllevel != null)
        {
            skilllevel.text = string.Empty;
        }
    }

    public void SetSkillGroupValue(RefSkillInfo skill, int _skillLv)
    {
        // A null skill is turned into sid 0, which clears the slot without reading the skill.
        sid = skill != null ? skill.SkillId : 0;
        if (sid.Equals(0))
        {
            ClearGroup();
            return;
        }
        if (skilllevel != null)
        {
            skilllevel.text = "Lv." + _skillLv;
        }

        RefIcon.SetSprite(skillSprite, skill.IconId);
        // Handlers are wired only for a valid skill. EventDelegate.Set replaces earlier ones when
        // the slot is reused.
        EventDelegate.Set(groupButton.onPress, PressSkill);
        EventDelegate.Set(groupButton.onRelease, ReleaseSkill);
    }

    private void PressSkill()
    {
        // Resolved again from sid at press time, so the tooltip follows the current value of sid.
        RefSkillInfo skillInfo = RefSkillInfo.GetRefSkillInfo(sid);
        Singleton<FontToolTips>.Instance.ShowTips(parent,
            skillInfo.GetSkillIntroduce(),
            UIWidget.Pivot.TopLeft);
    }

    private void ReleaseSkill()
    {
        Singleton<FontToolTips>.Instance.ShowTips(null,
            null,
            UIWidget.Pivot.Bottom);
    }
}
