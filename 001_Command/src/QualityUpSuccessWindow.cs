/*
 * Shows a hero card before and after a quality raise, with both power scores and, when the raise
 * unlocks a passive skill, that skill. SetData rebuilds the earlier state by cloning the new card
 * with quality one lower. It then compares the passive skill counts configured for the two
 * qualities to decide whether the skill panel is shown and how tall the background is.
 */
using System;
using UnityEngine;

/// <summary>
/// 英雄品质提升成功 界面
/// </summary>
public class QualityUpSuccessWindow : BaseWindowWrapper<QualityUpSuccessWindow>
{
	private UIButton btnSure;

	private UISprite sptSkillIcon;
	private UILabelEx lblSkillName;
	private UILabelEx lblSkillDesc;
	private UILabelEx lblScoreBrfore;
	private UILabelEx lblScoreAfter;
	private GameObject skillGo;
	private UIWidget bgWidget;
	/// <summary>
	/// Background heights without and with the new skill panel.
	/// </summary>
	private int NormalHeight = 555;
	private int HasHeight = 820;

	private UIBaseCardGroup beforeCard = new UIBaseCardGroup();
	private UIBaseCardGroup afterCard = new UIBaseCardGroup();


	protected override void OnInitUIControlLogic()
	{
		beforeCard.InitGroup(uiPrefab.GetChildControl<Transform>("Before").gameObject);
		afterCard.InitGroup(uiPrefab.GetChildControl<Transform>("After").gameObject);

		lblScoreBrfore = uiPrefab.GetChildControl<UILabelEx>("Lbl_DpsBefore");
		lblScoreAfter = uiPrefab.GetChildControl<UILabelEx>("Lbl_DpsAfter");

		btnSure = uiPrefab.GetChildControl<UIButton>("Btn_Sure");
		lblSkillName = uiPrefab.GetChildControl<UILabelEx>("Container_NewSkill/Lbl_SkillName");
		lblSkillDesc = uiPrefab.GetChildControl<UILabelEx>("Container_NewSkill/Lbl_Content");
		sptSkillIcon = uiPrefab.GetChildControl<UISprite>("Container_NewSkill/Spt_Skill");
		skillGo = uiPrefab.GetChildControl<Transform>("Container_NewSkill").gameObject;
		bgWidget = uiPrefab.GetChildControl<UIWidget>("Container_Bg");
		EventDelegate.Set(btnSure.onClick, DoClose);
	}

	protected override void OnOpen()
	{
		base.OnOpen();
		// Each open replays the window's tween, and SetData resets it first.
		uiPrefab.BeginTween();
	}

	protected override void OnPreClose()
	{
		base.OnPreClose();
	}


	public void SetData(CardInfo afterCardInfo)
	{
		uiPrefab.ResetTween();

		//强化前处理

		CardInfo beforeCardInfo = afterCardInfo.CloneAll();
		// The clone gets quality one lower, and its passives and runes are refreshed so that its
		// power reflects that quality.
		beforeCardInfo.quality = beforeCardInfo.quality - 1;
		beforeCardInfo.RefreshPassive();
		beforeCardInfo.RefreshRune();
		int beforescore = beforeCardInfo.GetCardPower(TeamType.Normal);
		int afterscore = afterCardInfo.GetCardPower(TeamType.Normal);
		//强化战斗力比较大小
		lblScoreBrfore.text = Mathf.Min(beforescore, afterscore).ToString();
		lblScoreAfter.text = Mathf.Max(beforescore, afterscore).ToString();

		beforeCard.SetCardGroupValue(beforeCardInfo);
		afterCard.SetCardGroupValue(afterCardInfo);

		// PassiveSkillNum is indexed by quality and gives how many passive skills that quality has
		// unlocked.
		int needPassiveNum = Singleton<GeneralDefine>.Instance.PassiveSkillNum[beforeCardInfo.quality];
		int nowPassiveNum = Singleton<GeneralDefine>.Instance.PassiveSkillNum[afterCardInfo.quality];

		if (nowPassiveNum == needPassiveNum)
		{
			skillGo.SetActive(false);
			bgWidget.height = NormalHeight;
		}
		else
		{
			skillGo.SetActive(true);
			bgWidget.height = HasHeight;
            
            // Card data with fewer passive skills than the new count hides the panel and logs the
            // card id.
            if (afterCardInfo.cardData.PassiveSkillID.Count < nowPassiveNum)
            {
                Debug.LogError("被动技能数量少于解锁数量:"+afterCardInfo.cardData.ID);
                skillGo.SetActive(false);
                return;
            }
			// The newly unlocked skill is the last one within the new count; with nowPassiveNum 3
			// it is PassiveSkillID[2].
			int skillId = afterCardInfo.cardData.PassiveSkillID[nowPassiveNum - 1];
			RefSkillInfo refInfo = RefSkillInfo.GetRefSkillInfo(skillId);
			if (refInfo == null) { return;}
			lblSkillName.text = refInfo.GetSkillName();
			lblSkillDesc.text = refInfo.GetSkillDesc(1);
			RefIcon.SetSprite(sptSkillIcon, refInfo.IconId);
		}
	}

}
