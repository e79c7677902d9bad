/*
 * Popup after a card gains a star, comparing stat growth before and after. CardStarUpSuccess
 * treats the previous star as the current star minus one. It computes HP, attack and defense
 * growth as GetStarAddition(base star, star) times the card's growth value. It shows each value
 * scaled by the stat's base, plus the gain times card level. It then resets the tween and opens,
 * and OnOpen plays the tween.
 */
using System.Collections.Generic;
using UnityEngine;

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
		int preStar = _card.starLevel - 1;
		int curStar = _card.starLevel;
		RefCard cardData = _card.cardData;
		// StarLevel[0] is passed as the card's base star; only the star argument differs between
		// the before and after values.
		float preHpGrowth = Singleton<GeneralDefine>.Instance.GetStarAddition(cardData.StarLevel[0], preStar) * cardData.GrowMaxHp;
		float preAtkGrowth = Singleton<GeneralDefine>.Instance.GetStarAddition(cardData.StarLevel[0], preStar) * cardData.GrowAttack;
		float preDefGrowth = Singleton<GeneralDefine>.Instance.GetStarAddition(cardData.StarLevel[0], preStar) * cardData.GrowDefense;
		preCard.SetCardGroupValue(_card);
		// The before card is forced to the previous star, while the after card keeps the card's
		// own star.
		preCard.SetStar(preStar);
		preCard.SetStarNormal(preStar);
		// Growth is shown relative to the base divided by 100; e.g. growth 12 with CardHpBase 400
		// gives 12 / 4 = "3.00".
		preGrowthHp.text = $"{preHpGrowth / (Singleton<GeneralDefine>.Instance.CardHpBase / 100f):F2}";
		preGrowthAtk.text = $"{preAtkGrowth / (Singleton<GeneralDefine>.Instance.CardAtkBase / 100f):F2}";
		preGrowthDef.text = $"{preDefGrowth / (Singleton<GeneralDefine>.Instance.CardDefBase / 100f):F2}";
		float curHpGrowth = Singleton<GeneralDefine>.Instance.GetStarAddition(cardData.StarLevel[0], curStar) * cardData.GrowMaxHp;
		float curAtkGrowth = Singleton<GeneralDefine>.Instance.GetStarAddition(cardData.StarLevel[0], curStar) * cardData.GrowAttack;
		float curDefGrowth = Singleton<GeneralDefine>.Instance.GetStarAddition(cardData.StarLevel[0], curStar) * cardData.GrowDefense;
		curCard.SetCardGroupValue(_card);
		curGrowthHp.text = $"{curHpGrowth / (Singleton<GeneralDefine>.Instance.CardHpBase / 100f):F2}";
		curGrowthAtk.text = $"{curAtkGrowth / (Singleton<GeneralDefine>.Instance.CardAtkBase / 100f):F2}";
		curGrowthDef.text = $"{curDefGrowth / (Singleton<GeneralDefine>.Instance.CardDefBase / 100f):F2}";
		// The gain is the growth difference times level; e.g. 15 − 12 at level 20 shows "+60".
		additionHp.text = $"+{((curHpGrowth - preHpGrowth) * (float)_card.level):F0}";
		additionAtk.text = $"+{((curAtkGrowth - preAtkGrowth) * (float)_card.level):F0}";
		additionDef.text = $"+{((curDefGrowth - preDefGrowth) * (float)_card.level):F0}";
		// Resetting before DoOpen lets the tween started in OnOpen play from its reset state.
		uiPrefab.ResetTween(false);
		DoOpen();
	}
}
