/*
 * Shows a card's full details: level and combat stats for a team type, leader, active and passive
 * skills, fate bonuses, and equipment in six slots. OpenCardTips stores the card and team type.
 * For mercenary cards it also asks the server for equipment before DoOpen. OnOpen draws once from
 * current data. The handler registered for message 17/53 redraws both parts when the reply
 * arrives. It is registered in OnPreOpen and removed in OnPreClose, so replies only refresh an
 * open window. Fate rows are built from a prefab on demand and kept for reuse across opens.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class CardTipsWindow : BaseWindowWrapper<CardTipsWindow>
{
	private UIButton buttonClose;

	private UILabelEx cardName;

	private UILabelEx cardType;

	private UILabelEx level;

	private UILabelEx labelHp;

	private UILabelEx labelAtk;

	private UILabelEx labelDef;

	private UILabelEx labelPercision;

	private UILabelEx labelDodge;

	private UILabelEx labelCritRate;

	private UILabelEx labelCritResist;

	private UILabelEx labelBreakParry;

	private UILabelEx labelParry;

	private UILabelEx leaderSkillDesc;

	private UILabelEx activeSkillDesc;

	private UITable fateTable;

	private UIScrollView fateSv;

	private UIButton closeButton;

	private UICardGroup cardView = new UICardGroup();

	/// <summary>
	/// Six equipment slots; an equipped item with cellIndex n goes into slot n-1.
	/// </summary>
	private EquipSlotGroup[] equipView = new EquipSlotGroup[6];

	private UISkillGroup activeSkill = new UISkillGroup();

	/// <summary>
	/// One group per passive skill, sized by CardInfo.passiveCount; the prefab paths are numbered
	/// from 1.
	/// </summary>
	private UISkillGroup[] passiveSkill = new UISkillGroup[CardInfo.passiveCount];

	private List<UIFateGroup> fateList = new List<UIFateGroup>();

	private CardInfo card;

	private TeamType teamType;

	protected override void OnInitUIControlLogic()
	{
		base.OnInitUIControlLogic();
		buttonClose = uiPrefab.GetChildControl<UIButton>("Btn_Close");
		EventDelegate.Add(buttonClose.onClick, OnReturn);
		cardView.InitGroup(uiPrefab.GetChildControl<Transform>("RoleHead").gameObject);
		cardView.elementType.enabled = true;
		cardName = uiPrefab.GetChildControl<UILabelEx>("Lbl_RoleName");
		cardType = uiPrefab.GetChildControl<UILabelEx>("Lbl_RoleType");
		level = uiPrefab.GetChildControl<UILabelEx>("RoleDetail/Lbl_Level");
		labelHp = uiPrefab.GetChildControl<UILabelEx>("RoleDetail/Lbl_HP");
		labelAtk = uiPrefab.GetChildControl<UILabelEx>("RoleDetail/Lbl_ATK");
		labelDef = uiPrefab.GetChildControl<UILabelEx>("RoleDetail/Lbl_DEF");
		labelPercision = uiPrefab.GetChildControl<UILabelEx>("RoleDetail/Lbl_HitValue");
		labelDodge = uiPrefab.GetChildControl<UILabelEx>("RoleDetail/Lbl_Dodge");
		labelCritRate = uiPrefab.GetChildControl<UILabelEx>("RoleDetail/Lbl_Crit");
		labelCritResist = uiPrefab.GetChildControl<UILabelEx>("RoleDetail/Lbl_Tenacity");
		labelBreakParry = uiPrefab.GetChildControl<UILabelEx>("RoleDetail/Lbl_Penetrate");
		labelParry = uiPrefab.GetChildControl<UILabelEx>("RoleDetail/Lbl_Parry");
		leaderSkillDesc = uiPrefab.GetChildControl<UILabelEx>("SkillDetail/Spt_Captain/Lbl_Name");
		activeSkill.InitGroup(uiPrefab.GetChildControl<Transform>("SkillDetail/Spt_ActiveSkill").gameObject);
		activeSkillDesc = uiPrefab.GetChildControl<UILabelEx>("SkillDetail/Spt_ActiveSkill/Lbl_Name");
		for (int i = 0; i < passiveSkill.Length; i++)
		{
			if (passiveSkill[i] == null)
			{
				passiveSkill[i] = new UISkillGroup();
			}
			string path = $"SkillDetail/Spt_PassiveSkill_{i + 1}";
			passiveSkill[i].InitGroup(uiPrefab.GetChildControl<Transform>(path).gameObject);
		}
		fateList.Clear();
		fateTable = uiPrefab.GetChildControl<UITable>("Container_Fate/UISv_Fate/Panel/UIGrid");
		fateSv = uiPrefab.GetChildControl<UIScrollViewEx>("Container_Fate/UISv_Fate/Panel");
		closeButton = uiPrefab.GetChildControl<UIButton>("Btn_Close");
		// This looks up the same "Btn_Close" button as above. EventDelegate.Set replaces the
		// OnReturn handler added earlier, so the button ends up calling Close.
		EventDelegate.Set(closeButton.onClick, Close);
		for (int j = 0; j < equipView.Length; j++)
		{
			string text = string.Empty;
			// Maps slot index to prefab path in the order Arm, Cloth, Head, Leg, Special1,
			// Special2, which must match the items' cellIndex order.
			switch (j)
			{
			case 0:
				text = "EquipList/Tge_Arm";
				break;
			case 1:
				text = "EquipList/Tge_Cloth";
				break;
			case 2:
				text = "EquipList/Tge_Head";
				break;
			case 3:
				text = "EquipList/Tge_Leg";
				break;
			case 4:
				text = "EquipList/Tge_Special1";
				break;
			case 5:
				text = "EquipList/Tge_Special2";
				break;
			}
			equipView[j] = new EquipSlotGroup();
			equipView[j].InitGroup(uiPrefab.GetChildControl<Transform>(text).gameObject);
			// Slots start empty until RefreshEquipSlots places items.
			equipView[j].SetGroupValue(null);
		}
	}

	protected override void OnPreOpen()
	{
		base.OnPreOpen();
		Singleton<ProtolHandler>.Instance.RegisterHandler(17, 53, S1135_QueryGuildMercenaryCardEquipInfo);
		EventDelegate.Add(Launch.OnClickReturn, DoClose);
	}

	protected override void OnOpen()
	{
		base.OnOpen();
		RefreshCardInfo();
		RefreshEquipSlots();
	}

	protected override void OnPreClose()
	{
		base.OnPreClose();
		Singleton<ProtolHandler>.Instance.UnregisterHandler(17, 53, S1135_QueryGuildMercenaryCardEquipInfo);
		EventDelegate.Remove(Launch.OnClickReturn, DoClose);
	}

	protected override void OnClose()
	{
		base.OnClose();
	}

	private void RefreshCardInfo()
	{
		CardTeamData cardTeamData = null;
		List<EquipInfo> list = new List<EquipInfo>();
		// A cid of 0 or the local player's id uses the player's own team. Any other cid reads that
		// player's team, and falls back to the own team when none is stored.
		if (card.cid == 0 || card.cid == Singleton<PlayerInforMgr>.Instance.playerInfo.id)
		{
			cardTeamData = Singleton<CardTeamMgr>.Instance.GetTeam(teamType);
		}
		else
		{
			cardTeamData = Singleton<OtherPlayerMgr>.Instance.GetCardTeamData(card.cid, teamType);
		}
		list = card.GetEquipedList();
		if (cardTeamData == null)
		{
			cardTeamData = Singleton<CardTeamMgr>.Instance.GetTeam(teamType);
		}
		int count = card.cardData.FateID.Count;
		for (int i = 0; i < count; i++)
		{
			// Each fate's state depends on the card's equipped items and the team it is evaluated
			// against.
			FateData fateDat = new FateData(card.cardData.FateID[i], card.sId, list, cardTeamData);
			// Rows are created only when there are more fates than existing rows. Rows past the
			// current count are given null below instead of being destroyed.
			if (i >= fateList.Count)
			{
				UIFateGroup uIFateGroup = new UIFateGroup();
				uIFateGroup.InitGroup(NGUITools.AddChild(fateTable.gameObject, Singleton<LocalAssetMgr>.Instance.Load_UIAsset<GameObject>("FateTemp.prefab")));
				fateList.Add(uIFateGroup);
			}
			fateList[i].SetGroupValue(fateDat);
		}
		for (int j = count; j < fateList.Count; j++)
		{
			fateList[j].SetGroupValue(null);
		}
		// The table is re-laid out after rows change, and the scroll view goes back to its start.
		fateTable.Reposition();
		fateSv.ResetPosition();
		RefSkillInfo refSkillInfo = RefSkillInfo.GetRefSkillInfo(card.cardData.LeaderSkillID);
		leaderSkillDesc.text = ((refSkillInfo != null) ? refSkillInfo.GetSkillIntroduce() : string.Empty);
		refSkillInfo = RefSkillInfo.GetRefSkillInfo(card.cardData.ActiveSkillID);
		activeSkill.SetSkillGroupValue(refSkillInfo, 1);
		activeSkillDesc.text = ((refSkillInfo != null) ? refSkillInfo.GetSkillName() : string.Empty);
		for (int k = 0; k < passiveSkill.Length; k++)
		{
			// PassiveSkillID and skillLevel are indexed by slot, so both need at least
			// passiveCount entries.
			passiveSkill[k].SetSkillGroupValue(RefSkillInfo.GetRefSkillInfo(card.cardData.PassiveSkillID[k]), card.skillLevel[k]);
		}
		level.text = card.level.ToString();
		// Stats are computed for the stored team type and shown rounded to whole numbers.
		labelHp.text = card.GetCardHp(teamType).ToString("F0");
		labelAtk.text = card.GetCardAtk(teamType).ToString("F0");
		labelDef.text = card.GetCardDef(teamType).ToString("F0");
		labelPercision.text = card.GetCardHitLevel(teamType).ToString("F0");
		labelDodge.text = card.GetCardDodgeLevel(teamType).ToString("F0");
		labelCritRate.text = card.GetCardCritLevel(teamType).ToString("F0");
		labelCritResist.text = card.GetCardTenacityLevel(teamType).ToString("F0");
		labelBreakParry.text = card.GetCardPenetrateLevel(teamType).ToString("F0");
		labelParry.text = card.GetCardParryLevel(teamType).ToString("F0");
		cardType.text = GameMessage.GetLang(card.cardData.CombatTypeID.ToString());
		cardName.text = card.cardData.GetName();
		cardView.SetCardGroupValue(card);
	}

	private void RefreshEquipSlots()
	{
		// All slots are emptied first, then each item is placed by cellIndex. A cellIndex outside
		// 1–6, e.g. 0 or 7, gives an index out of range and is skipped.
		List<EquipInfo> equipedList = card.GetEquipedList();
		for (int i = 0; i < equipView.Length; i++)
		{
			equipView[i].SetGroupValue(null);
		}
		for (int j = 0; j < equipedList.Count; j++)
		{
			int num = equipedList[j].cellIndex - 1;
			if (num >= 0 && num < equipView.Length)
			{
				equipView[num].SetGroupValue(equipedList[j], card);
			}
		}
	}

	/// <summary>
	/// The packet itself is not read; the window redraws from the stored card, whose data the reply
	/// is expected to have updated.
	/// </summary>
	private void S1135_QueryGuildMercenaryCardEquipInfo(RenreVio.NetworkPacket _msg)
	{
		RefreshCardInfo();
		RefreshEquipSlots();
	}

	public void OpenCardTips(CardInfo _card, TeamType _teamType)
	{
		if (_card != null)
		{
			card = _card;
			teamType = _teamType;
			// Only mercenary cards query the server; other cards are shown from local data alone.
			if (_card is MercenaryCard || _card is FriendMercenaryCard)
			{
				Singleton<GuildMercenaryMgr>.Instance.Send_QueryGuildMercenaryCardEquipInfo(_card.sId, _card.cid);
			}
			DoOpen();
		}
	}
}
