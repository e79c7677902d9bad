/*
 * Shows the prepare screen for the next endless tower level, with its name, element, intro, active
 * buffs, monsters and boss, and lets the player build a battle team and reserve team from a
 * scrollable card list. OnInitUIControlLogic binds every widget and slot group once, OnOpen
 * resolves the level from EndlessLevelMgr progress, and RefreshLevelInfoWindow redraws everything
 * from that level. Team slots and the shared endlessTeam record are kept in step by SetBattleView
 * and SetReserveView, which AddCardToTeam, slot clicks and RefreshTeam all go through. The team is
 * saved on close, and before entering a fight.
 */
using System.Collections.Generic;
using UnityEngine;
using core;
using System;
using RenreVio;

public class ClimbTowerPrepareWindow : BaseWindowWrapper<ClimbTowerPrepareWindow>
{

	#region variables
	//常量
	private const int Max_Buff_Count = 4;

	//组件
	public UILabelEx lblLevelName;
	UILabelEx levelIntroduce;
	public UISprite useElement;
	public EndlessMobGroup bossGroup;
	//成员属性所在组
	public UIBufGroup[] bufGroupList = new UIBufGroup[Max_Buff_Count];
	/// <summary>
	/// Three regular monster slots; monsters in the level beyond the third are not displayed.
	/// </summary>
	public EndlessMobGroup[] mobList = new EndlessMobGroup[3];
	Transform[] battlePosList = new Transform[4];
	Transform[] reservePosList = new Transform[3];
	/// <summary>
	/// Pooled card groups currently shown in each battle or reserve slot, null when the slot is
	/// empty; indexes match battlePosList and reservePosList.
	/// </summary>
	UITeamCardGroup[] battleList;
	UITeamCardGroup[] reserveList;
	WrapCardListViewer<UITeamCardGroup> cardListView = new WrapCardListViewer<UITeamCardGroup>();
	UILabelEx[] lblPassRules = new UILabelEx[3];


	// button
	UIButton beginFight;
	UIButton btnClose;

	RefLevel currentLevel;
	RefEndlessLevel refEndlessLevel;
	#endregion

	#region un_override
	protected override void OnInitUIControlLogic()
	{
		base.OnInitUIControlLogic();
		battleList = new UITeamCardGroup[4];
		reserveList = new UITeamCardGroup[3];
		lblLevelName = uiPrefab.GetChildControl<UILabelEx>("Lbl_TitleLevel");
		lblLevelName.text = string.Empty;
		levelIntroduce = uiPrefab.GetChildControl<UILabelEx>("Lbl_Explain");
		levelIntroduce.text = string.Empty;
		useElement = uiPrefab.GetChildControl<UISprite>("Spt_Element");
		btnClose = uiPrefab.GetChildControl<UIButton>("Btn_Close");
		EventDelegate.Set(btnClose.onClick, OnReturn);
		//设置Buf
		for (int i = 0; i < Max_Buff_Count; ++i)
		{
			bufGroupList[i] = new UIBufGroup();
			string tempStar = string.Format("Buff/Spt_Buff_{0}", i);
			var childGameObject = uiPrefab.GetChildControl<Transform>(tempStar);
			bufGroupList[i].InitGroup(childGameObject.gameObject);
		}

		// Builds one EndlessMobGroup per "Monster/UISpr_Role_i" child, sized by mobList.
		for (int i = 0; i < mobList.Length; i++)
		{ 
			if(i>2)
				break;
            mobList[i] = new EndlessMobGroup();
            string tempMobKey = string.Format("Monster/UISpr_Role_{0}",i );
            var childMobObject = uiPrefab.GetChildControl<Transform>(tempMobKey);
            mobList[i].InitGroup(childMobObject.gameObject);
		}

	    bossGroup = new EndlessMobGroup();
        bossGroup.InitGroup(uiPrefab.GetChildControl<Transform>("Monster/UISpr_Role_Boss").gameObject);

        // Every battle slot shows the team level at which it unlocks, from RefTeamexp with a
        // 1-based slot number; RefreshTeam later hides this label on unlocked slots.
        for (int i = 0; i < 4; i++)
        {
            string battle_role_path = string.Format("RoleList/UISpr_Role_{0}", i);
            battlePosList[i] = uiPrefab.GetChildControl<Transform>(battle_role_path);
            UILabelEx levelTips = uiPrefab.GetChildControl<UILabelEx>(battle_role_path + "/Lbl_OpenLevel");
            levelTips.text = GameMessage.GetLang("OpenPositionLevel", RefTeamexp.GetOpenBattleLevel(i + 1));
        }
        for (int i = 0; i < 3; i++)
        {
            string hope_role_path = string.Format("FriendList/UISpr_Role_{0}", i);
            reservePosList[i] = uiPrefab.GetChildControl<Transform>(hope_role_path);
            UILabelEx levelTips = uiPrefab.GetChildControl<UILabelEx>(hope_role_path + "/Lbl_OpenLevel");
            //设置等级提示
            levelTips.text = GameMessage.GetLang("OpenPositionLevel", RefTeamexp.GetOpenLittleFriendLevel(i + 1));
        }

		beginFight = uiPrefab.GetChildControl<UIButton>("Btn_Fight");
		EventDelegate.Set(beginFight.onClick, EnterTheFight);

		//设置Card
		cardListView.Init(uiPrefab.GetChildControl<UIPanel>("UISv_CardList/Panel"));
		cardListView.ItemClickEvent = AddCardToTeam;
		cardListView.ItemWrapEnterEvent = EnterListView;
		cardListView.Predicate = PredicateCard;
		cardListView.Sort = CardInfo.CompareCard;
		subUIPanels.Add(cardListView.cardListPanel);

		for (int i = 0; i < 3; ++i)
		{
			lblPassRules[i] = uiPrefab.GetChildControl<UILabelEx>(string.Format("Lbl_LeveInfor/Lbl_PassRule{0}", i + 1));
		}

		// Runs last because it hides mobList and bossGroup, which must already be built.
		OnResetEvent();
	}

	protected override void OnPreOpen()
	{
		base.OnPreOpen();
		// Registered here and removed in OnPreClose with the same ids; a mismatch would leave a
		// stale handler firing into a closed window.
		Singleton<ProtolHandler>.Instance.RegisterHandler(5, 64, OnS0540_QueryEndlessInfo);
		EventDelegate.Add(Launch.OnClickReturn, new EventDelegate.Callback(OnReturn));
	}

	protected override void OnPreClose()
	{
		base.OnPreClose();
		Singleton<ProtolHandler>.Instance.UnregisterHandler(5, 64, OnS0540_QueryEndlessInfo);
		EventDelegate.Remove(Launch.OnClickReturn, new EventDelegate.Callback(OnReturn));
	}

	protected override void OnOpen()
	{
		base.OnOpen();
		var info = Singleton<EndlessLevelMgr>.Instance.progressInfo;
		// The level shown is the one after the recorded progress, e.g. currentLevel 4 loads
		// endless entry 5; if either lookup fails the window keeps its previous contents.
		refEndlessLevel = RefEndlessLevel.GetRef(info.data.currentLevel + 1);
        if (refEndlessLevel == null)
			return;
		currentLevel = RefLevel.GetRefLevel(refEndlessLevel.LevelID);
		if (currentLevel == null)
			return;
		cardListView.RefreshListView();
		RefreshLevelInfoWindow();
	}
	protected override void OnClose()
	{
		base.OnClose();
		// Persists whatever team the player arranged, with an empty callback since nothing follows
		// the save.
		Singleton<CardTeamMgr>.Instance.endlessTeam.SaveTeamMembers(delegate { }, false);
	}
	#endregion


	#region inner_method
	protected override void OnResetEvent()
	{
		base.OnResetEvent();
		for (int i = 0; i != mobList.Length; i++)
		{
			mobList[i].Show(false);
		}
		bossGroup.Show(false);
	}
	protected void RefreshLevelInfoWindow()
	{
		// Hides all monster groups first so RefreshMobList only reveals those the new level uses.
		OnResetEvent();
		RefreshLevelInfo();
		RefreshMobList();
		RefreshTeam();
	}

	private void RefreshLevelInfo()
	{
		if (refEndlessLevel == null)
			return;
		lblLevelName.text = currentLevel.GetName();
		var type = currentLevel.ElementType;
		RefIcon.SetSprite(useElement, Singleton<GeneralDefine>.Instance.GetElementIcon(type));
		levelIntroduce.text = currentLevel.GetIntro();

		RefreshEndlessLevelBuf();
	}

	private void RefreshEndlessLevelBuf()
	{
		// Slots past the number of buff ids are hidden, e.g. two buffs show slots 0 and 1 and hide
		// 2 and 3.
		for (int i = 0; i < Max_Buff_Count; ++i)
		{
			if (i < Singleton<EndlessLevelMgr>.Instance.progressInfo.buffIds.Count)
			{
				var id = Singleton<EndlessLevelMgr>.Instance.progressInfo.buffIds[i];
				var data = RefEndlessStarSkill.GetRef(id);
				if (data != null)
				{
					bufGroupList[i].Show(true);
					bufGroupList[i].SetGroupValue(data);
				}
			}
			else
			{
				bufGroupList[i].Show(false);
			}
		}
	}

	private void RefreshMobList()
	{
		// The boss group is only made visible for boss levels.
		if (refEndlessLevel.IsBoss)
		{
			bossGroup.Show(true);
			var bossRef = RefCard.GetCardData(currentLevel.BossID);
			bossGroup.SetGroupValue(bossRef, true);
		}

		for (var i = 0; i != currentLevel.Monsters.Count; i++)
		{
			if (i >= mobList.Length)
			{
				continue;
			}
			var refTemp = RefCard.GetCardData(currentLevel.Monsters[i]);
			mobList[i].Show(true);
			mobList[i].SetGroupValue(refTemp, false);
		}
	}

	private void RefreshTeam()
	{
		// Only the first battle_count slots are unlocked; their cards come from endlessTeam, and
		// the remaining slots are cleared and show their unlock level.
		int battle_count = Singleton<PlayerInforMgr>.Instance.GetTotalBattleNumber();
		for (int i = 0; i != battle_count; i++)
		{
			CardInfo card = Singleton<CardTeamMgr>.Instance.endlessTeam.recordBattle[i];
			SetBattleView(i, card);
			//没开启的等级影藏
			battlePosList[i].Find("Lbl_OpenLevel").gameObject.SetActive(false);
		}
		// Passing null also writes null into recordBattle, so locked slots never keep a card.
		for (int i = battle_count; i < 4; i++)
		{
			SetBattleView(i, null);
			battlePosList[i].Find("Lbl_OpenLevel").gameObject.SetActive(true);
		}
		// friend reserve
		int friend_count = Singleton<PlayerInforMgr>.Instance.GetTotalLittleFriend();
		for (int i = 0; i != friend_count; i++)
		{
			CardInfo card = Singleton<CardTeamMgr>.Instance.endlessTeam.recordReserve[i];
			SetReserveView(i, card);
			//没开启的等级影藏
			reservePosList[i].Find("Lbl_OpenLevel").gameObject.SetActive(false);
		}
		for (int i = friend_count; i < 3; i++)
		{
			SetReserveView(i, null);
			reservePosList[i].Find("Lbl_OpenLevel").gameObject.SetActive(true);
		}
	}

	protected void EnterTheFight()
	{
		// A true result from CheckEquipLimit stops entry.
		if (Singleton<ItemMgr>.Instance.CheckEquipLimit())
		{
			return;
		}
		// Saves the team and hands the enter-level request to the save as its callback, so
		// entering is tied to the saved team.
		Singleton<CardTeamMgr>.Instance.endlessTeam.SaveTeamMembers(Singleton<CombatMgr>.Instance.Send_EnterEndlesslevel, false);
	}
	/// <summary>
	/// Single entry point for changing a battle slot: it updates the endlessTeam record, the slot's
	/// pooled card view, the fight button and the list greying together. _group is the list item to
	/// mark as selected.
	/// </summary>
	private void SetBattleView(int _index, CardInfo _card, UITeamCardGroup _group = null)
	{
		Singleton<CardTeamMgr>.Instance.endlessTeam.recordBattle[_index] = _card;
		UITeamCardGroup _cardGroup = battleList[_index];
		// Slot 0 decides whether a fight can start: the button is enabled only while it holds a
		// card.
		if (_index == 0)
		{
			beginFight.isEnabled = _card != null;
		}
		if (_card != null)
		{
			if (_cardGroup == null)
			{
				_cardGroup = new UITeamCardGroup();
				// A slot view is taken from CardPoolManager under the slot's transform on first
				// use and recycled when cleared.
				_cardGroup.InitGroup(Singleton<CardPoolManager>.Instance.RequireCard(battlePosList[_index].gameObject));

			}
			if (_group != null)
			{
				_group.SetCheckSprite("SelectIcon");
			}
			_cardGroup.SetCardGroupValue(_card);
			// Clicking a filled slot empties it; the lambda captures this slot index.
			_cardGroup.SetOnClickCall(() => SetBattleView(_index, null), false);
		}
		else if (_cardGroup != null)
		{
			// Clears the list item's selection mark before the pooled view is returned.
			cardListView.SetCheckSprite(_cardGroup.card, string.Empty);
			Singleton<CardPoolManager>.Instance.Recycle(_cardGroup.parent);
			_cardGroup.SetCardGroupValue(null);
			_cardGroup = null;
		}
		battleList[_index] = _cardGroup;
		CheckTeamMembers();
	}

	/// <summary>
	/// Same flow as SetBattleView for reserve slots, without the fight-button rule.
	/// </summary>
	private void SetReserveView(int _index, CardInfo _card, UITeamCardGroup _group = null)
	{
		Singleton<CardTeamMgr>.Instance.endlessTeam.recordReserve[_index] = _card;
		UITeamCardGroup _cardGroup = reserveList[_index];
		if (_card != null)
		{
			if (_cardGroup == null)
			{
				_cardGroup = new UITeamCardGroup();
				_cardGroup.InitGroup(Singleton<CardPoolManager>.Instance.RequireCard(reservePosList[_index].gameObject));
			}
			if (_group != null)
			{
				_group.SetCheckSprite("SelectIcon");
			}
			_cardGroup.SetCardGroupValue(_card);
			_cardGroup.SetOnClickCall(() => SetReserveView(_index, null), false);
		}
		else if (_cardGroup != null)
		{
			cardListView.SetCheckSprite(_cardGroup.card, string.Empty);
			Singleton<CardPoolManager>.Instance.Recycle(_cardGroup.parent);
			_cardGroup.SetCardGroupValue(null);
			_cardGroup = null;
		}
		reserveList[_index] = _cardGroup;
		CheckTeamMembers();
	}

	private void CheckTeamMembers()
	{
		// Only items the wrap grid currently has on screen are recoloured; others are coloured by
		// EnterListView when they scroll in.
		for (int i = cardListView.wrapGrid.FirstItemIndex; i < cardListView.wrapGrid.LastItemIndex; i++)
		{
			UITeamCardGroup cardGroup = cardListView.wrapCardList[i];
			// Cards that CheckSameMembers reports against the team are drawn grey, the rest white.
			cardGroup.portraitSprite.color = Singleton<CardTeamMgr>.Instance.endlessTeam.CheckSameMembers(cardGroup.card) ? Color.gray : Color.white;
		}
	}
	/// <summary>
	/// A click toggles: a card already in a battle or reserve slot (same sId) is removed. Otherwise
	/// a card sharing a card-data ID with a team member is rejected, then the card fills the first
	/// empty unlocked battle slot, then the first empty reserve slot, and a full team shows a
	/// warning.
	/// </summary>
	private void AddCardToTeam(UITeamCardGroup _cardGroup, CardInfo _card, int _index)
	{
		for (int i = 0; i != Singleton<PlayerInforMgr>.Instance.GetTotalBattleNumber(); i++)
			if (battleList[i] != null && battleList[i].sid == _card.sId)
			{
				SetBattleView(i, null);
				return;
			}
		for (int i = 0, iEnd = Singleton<PlayerInforMgr>.Instance.GetTotalLittleFriend(); i != iEnd; i++)
			if (reserveList[i] != null && reserveList[i].sid == _card.sId)
			{
				SetReserveView(i, null);
				return;
			}

		if (Singleton<CardTeamMgr>.Instance.endlessTeam.IsExistTeamByRefID(_card.cardData.ID))
		{
			GameMessage.ShowMessage("WaringSameCard");
			return;
		}
		for (int i = 0; i != Singleton<PlayerInforMgr>.Instance.GetTotalBattleNumber(); i++)
		{
			if (battleList[i] == null)
			{
				SetBattleView(i, _card, cardListView.GetCardGroup(_card));
				return;
			}
		}

		for (int i = 0, iEnd = Singleton<PlayerInforMgr>.Instance.GetTotalLittleFriend(); i != iEnd; i++)
		{
			if (reserveList[i] == null)
			{
				SetReserveView(i, _card, cardListView.GetCardGroup(_card));
				return;
			}
		}
		GameMessage.ShowMessage("WaringFull");
	}

	private void EnterListView(UITeamCardGroup _group, CardInfo _card, int _index)
	{
		// Restores selection mark and grey state for an item that the wrap list has just recycled
		// for this card.
		_group.SetCheckSprite(Singleton<CardTeamMgr>.Instance.endlessTeam.IsExistTeamBySid(_card.sId) ? "SelectIcon" : string.Empty);
		_group.portraitSprite.color = Singleton<CardTeamMgr>.Instance.endlessTeam.CheckSameMembers(_card) ? Color.gray : Color.white;
	}
	public static bool PredicateCard(CardInfo _card)
	{
		// Only cards below level 15 pass the list filter.
		return _card.level < 15;
	}


	private void OnS0540_QueryEndlessInfo(RenreVio.NetworkPacket _msg)
	{
		// Server progress replies can change the buff list, so only the buff slots are redrawn.
		RefreshEndlessLevelBuf();
	}
	#endregion

	/// <summary>
	/// Monster slot that adds a card-level label to UIMobGroup; the label is hidden on clear and
	/// shown only for a positive level.
	/// </summary>
	public class EndlessMobGroup : UIMobGroup
	{
		UILabelEx lblCardlevel;

		public override void InitGroup(GameObject _parent)
		{
			base.InitGroup(_parent);
			lblCardlevel = _parent.GetChildControl<UILabelEx>("Lbl_Lv");

			ClearGroup();
		}

		public void SetGroupValue(RefCard _card, bool _boss)
		{
			base.SetGroupValue(_card, _boss);
			if (_card == null)
			{
				return;
			}
			if (_card.CardLevel > 0)
			{
				lblCardlevel.SetActive(true);
				lblCardlevel.text = _card.CardLevel.ToString();
			}
		}

		protected override void ClearGroup()
		{
			base.ClearGroup();
			lblCardlevel.SetActive(false);
		}

		private void PressMob()
		{
			// Tooltip title is the card name, with the "TopLeader" text appended for a boss, plus
			// the level line and description.
			Singleton<ItemToolTips>.Instance.ShowItemTips(parent, UIWidget.Pivot.Right, RefModel.GetModel(card.ModelID).GetIconID(),
				card.GetName() + (isBoss ? GameMessage.GetLang("TopLeader") : string.Empty), GameMessage.GetLang("Level") + card.CardLevel, card.GetDescription());
			Singleton<ItemToolTips>.Instance.SetElement(card.ElementID);
		}

		public void Show(bool _show)
		{
			parent.gameObject.SetActive(_show);
		}
	}

	/// <summary>
	/// Buff icon slot whose press shows a tooltip for its RefEndlessStarSkill and whose release
	/// hides it.
	/// </summary>
	public class UIBufGroup : UIGroup
	{
		private UISprite sptPortrait;
		private UISprite sptBg;
		private RefEndlessStarSkill bufData;

		public override void InitGroup(GameObject _parent)
		{
			base.InitGroup(_parent);
			// The trigger is added at runtime if the prefab lacks one, so press and release can be
			// bound.
			groupButton = NGUITools.AddMissingComponent<UIEventTrigger>(_parent);
			sptPortrait = _parent.GetComponent<UISprite>();
			sptBg = _parent.GetChildControl<UISprite>("Spt_Edge");
		}

		protected override void ClearGroup()
		{
			base.ClearGroup();
			RefIcon.SetSprite(sptBg, string.Empty);
			RefIcon.SetSprite(sptPortrait, string.Empty);
		}

		public void SetGroupValue(RefEndlessStarSkill _bufData)
		{
			if (_bufData == null)
			{
				ClearGroup();
				return;
			}

			bufData = _bufData;
			RefIcon.SetSprite(sptBg, _bufData.GetBgIconId());
			RefIcon.SetSprite(sptPortrait, _bufData.GetIconId());
			// EventDelegate.Set replaces earlier bindings, so calling this on every refresh does
			// not stack handlers.
			EventDelegate.Set(groupButton.onPress, new EventDelegate.Callback(this.PressLeaderSkill));
			EventDelegate.Set(groupButton.onRelease, new EventDelegate.Callback(this.ReleaseLeaderSkill));
		}

		private void PressLeaderSkill()
		{
			if (bufData == null)
			{
				return;
			}
			Singleton<ItemToolTips>.Instance.ShowItemTips(groupButton.gameObject, UIWidget.Pivot.Left, bufData.GetIconId(), bufData.GetName(),  string.Empty, bufData.GetDesc());
		}

		private void ReleaseLeaderSkill()
		{
			Singleton<ItemToolTips>.Instance.HideToolTips();
		}

		public void Show(bool _show)
		{
			parent.SetActive(_show);
		}
	}
}
