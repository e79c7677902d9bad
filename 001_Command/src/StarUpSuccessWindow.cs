using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Before/after view for a star-up. The card passed in is already at its new star level.
/// </summary>
public class StarUpSuccessWindow : BaseWindowWrapper<StarUpSuccessWindow>
{
	private UILabelEx preGrowthHp;

	private UILabelEx preGrowthAtk;

	private UILabelEx preGrowthDef;

	private UILabelEx curGrowthHp;

	private UILabelEx curGrowthAtk;

	private UILabelEx curGrowthDef;

	private UILabelEx additionHp;

	private UILabelEx additionAtk;

	private UILabelEx additionDef;

	private UIBaseCardGroup preCard = new UIBaseCardGroup();

	private UIBaseCardGroup curCard = new UIBaseCardGroup();

	protected override void OnInitUIControlLogic()
	{
		base.OnInitUIControlLogic();
		preCard.InitGroup(uiPrefab.GetChildControl<Transform>("Before").gameObject);
		preGrowthHp = uiPrefab.GetChildControl<UILabelEx>("Lbl_LiveUpdateBefore");
		preGrowthAtk = uiPrefab.GetChildControl<UILabelEx>("Lbl_ATKUpdateBefore");
		preGrowthDef = uiPrefab.GetChildControl<UILabelEx>("Lbl_DefUpdateBefore");
		curCard.InitGroup(uiPrefab.GetChildControl<Transform>("After").gameObject);
		curGrowthHp = uiPrefab.GetChildControl<UILabelEx>("Lbl_LiveUpdateAfter");
		curGrowthAtk = uiPrefab.GetChildControl<UILabelEx>("Lbl_ATKUpdateAfter");
		curGrowthDef = uiPrefab.GetChildControl<UILabelEx>("Lbl_DefUpdateAfter");
		additionHp = uiPrefab.GetChildControl<UILabelEx>("Lbl_LiveAfter");
		additionAtk = uiPrefab.GetChildControl<UILabelEx>("Lbl_ATKAfter");
		additionDef = uiPrefab.GetChildControl<UILabelEx>("Lbl_DefAfter");
	}

	protected override void OnPreOpen()
	{
		base.OnPreOpen();
		EventDelegate.Add(Launch.OnClickReturn, DoClose);
	}

	protected override void OnOpen()
	{
		base.OnOpen();
		uiPrefab.BeginTween(true, false);
	}

	protected override void OnPreClose()
	{
		base.OnPreClose();
		EventDelegate.Remove(Launch.OnClickReturn, DoClose);
	}

	protected override void OnClose()
	{
		base.OnClose();
	}

	public void CardStarUpSuccess(CardInfo _card)
	{
		// The previous star level is taken as one below the current one, so this assumes each
		// star-up raises the card by exactly one star.
		int num = _card.starLevel - 1;
		int num2 = _card.starLevel;
		RefCard cardData = _card.cardData;
		// Growth per level = star multiplier for the card's starting star × base growth.
		// StarLevel[0] is the starting star and is read here as the key into the multiplier table.
		float num3 = Singleton<GeneralDefine>.Instance.GetStarAddition(cardData.StarLevel[0], num) * cardData.GrowMaxHp;
		float num4 = Singleton<GeneralDefine>.Instance.GetStarAddition(cardData.StarLevel[0], num) * cardData.GrowAttack;
		float num5 = Singleton<GeneralDefine>.Instance.GetStarAddition(cardData.StarLevel[0], num) * cardData.GrowDefense;
		preCard.SetCardGroupValue(_card);
		preCard.SetStar(num);
		preCard.SetStarNormal(num);
		// Shown as a percentage of the base stat, e.g. growth 12 against base 400 shows 12 / 4 =
		// 3.00.
		preGrowthHp.text = $"{num3 / (Singleton<GeneralDefine>.Instance.CardHpBase / 100f):F2}";
		preGrowthAtk.text = $"{num4 / (Singleton<GeneralDefine>.Instance.CardAtkBase / 100f):F2}";
		preGrowthDef.text = $"{num5 / (Singleton<GeneralDefine>.Instance.CardDefBase / 100f):F2}";
		float num6 = Singleton<GeneralDefine>.Instance.GetStarAddition(cardData.StarLevel[0], num2) * cardData.GrowMaxHp;
		float num7 = Singleton<GeneralDefine>.Instance.GetStarAddition(cardData.StarLevel[0], num2) * cardData.GrowAttack;
		float num8 = Singleton<GeneralDefine>.Instance.GetStarAddition(cardData.StarLevel[0], num2) * cardData.GrowDefense;
		curCard.SetCardGroupValue(_card);
		curGrowthHp.text = $"{num6 / (Singleton<GeneralDefine>.Instance.CardHpBase / 100f):F2}";
		curGrowthAtk.text = $"{num7 / (Singleton<GeneralDefine>.Instance.CardAtkBase / 100f):F2}";
		curGrowthDef.text = $"{num8 / (Singleton<GeneralDefine>.Instance.CardDefBase / 100f):F2}";
		// The gain is the growth difference times the card level, e.g. (15 - 12) × 30 levels =
		// +90.
		additionHp.text = $"+{((num6 - num3) * (float)_card.level):F0}";
		additionAtk.text = $"+{((num7 - num4) * (float)_card.level):F0}";
		additionDef.text = $"+{((num8 - num5) * (float)_card.level):F0}";
		// Tweens are reset before opening so OnOpen's BeginTween plays from the start each time.
		uiPrefab.ResetTween(false);
		DoOpen();
	}
}
