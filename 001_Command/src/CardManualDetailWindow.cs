/*
 * Shows the detail page for one card manual entry: a card preview, name, description, active,
 * leader and four passive skill slots, a fate list, and portraits for the normal and awakened
 * forms. OpenWindow stores the entry and an optional list of entries to page through, then
 * RefreshWnd fills every widget from a RefCard. The ViewType setter and the portrait buttons swap
 * the display between a card and its ConnectionID partner, while curCard stays on the opened card.
 * Server packets for unlocks and chip changes replace cardData and curCard and redraw. OnPreOpen
 * and OnPreClose register and unregister the same three handlers.
 */
using UnityEngine;

using System.Collections.Generic;



public class CardManualDetailWindow : BaseWindowWrapper<CardManualDetailWindow>
{
	/// <summary>
	/// 被动技能数量。
	/// </summary>
	private const int PASSIVE_SKILL_COUNT = 4;

	/// <summary>
	/// A skill slot that shows an icon and shows a tooltip with the skill's name and introduction
	/// while the slot is held down.
	/// </summary>
	private class UISkillBase : UIGroup
	{
		public UISprite skillSprite;

		/// <summary>
		/// 技能信息。
		/// </summary>
		public RefSkillInfo skill = null;

		/// <summary>
		/// The press trigger is added to the slot object itself if it is missing, so the whole slot
		/// reacts to touch.
		/// </summary>
		public override void InitGroup(GameObject _parent)
		{
			base.InitGroup(_parent);

			groupButton = NGUITools.AddMissingComponent<UIEventTrigger>(_parent);
			skillSprite = _parent.GetChildControl<UISprite>("Spt_SkillIcon");
		}

		protected override void ClearGroup()
		{
			base.ClearGroup();
			sid = 0;
			skill = null;
			RefIcon.SetSprite(skillSprite, string.Empty);
		}

		/// <summary>
		/// 设置技能组
		/// </summary>
		/// <param name="_skill">技能。</param>
		/// <param name="_desc">技能描述。</param>
		public virtual void SetSkillGroupValue(RefSkillInfo _skill, string _desc = "")
		{
			// Clearing first means a null skill leaves a blank icon. The press handlers stay bound
			// from an earlier skill, but they check skill for null and do nothing.
			ClearGroup();

			if (_skill == null)
			{
				return;
			}

			skill = _skill;
			RefIcon.SetSprite(skillSprite, _skill.IconId);

			EventDelegate.Set(groupButton.onPress, PressLeaderSkill);
			EventDelegate.Set(groupButton.onRelease, ReleaseLeaderSkill);
		}

		void PressLeaderSkill()
		{
			// Guards the case where the slot was cleared after handlers were bound, so an empty
			// slot never shows a tooltip.
			if (skill == null)
			{
				return;
			}

			Singleton<ItemToolTips>.Instance.ShowItemTips(groupButton.gameObject, UIWidget.Pivot.Left, skill.IconId, skill.GetSkillName(), string.Empty, skill.GetSkillIntroduce());
		}

		void ReleaseLeaderSkill()
		{
			Singleton<ItemToolTips>.Instance.HideToolTips();
		}
	}

	/// <summary>
	/// 主技能。
	/// </summary>
	private class UISkill : UISkillBase
	{
		/// <summary>
		/// Main-skill variant that adds a text label under the icon.
		/// </summary>
		UILabelEx skillDesc;

		public override void InitGroup(GameObject _parent)
		{
			base.InitGroup(_parent);

			skillDesc = _parent.GetChildControl<UILabelEx>("Lbl_SkillName");
		}

		protected override void ClearGroup()
		{
			base.ClearGroup();
			skillDesc.text = string.Empty;
		}

		/// <summary>
		/// 设置技能组
		/// </summary>
		/// <param name="_skill">技能。</param>
		/// <param name="_desc">技能描述。</param>
		public override void SetSkillGroupValue(RefSkillInfo _skill, string _desc = "")
		{
			base.SetSkillGroupValue(_skill, _desc);

			// Runs even when the base returned early on a null skill, so the label always shows
			// _desc, which is empty when clearing.
			skillDesc.text = _desc;
		}
	}

	#region Property

	/// <summary>
	/// 手册卡牌所处类型
	/// </summary>
	public enum ViewCardType
	{
		/// <summary>
		/// 未知(用来判断可能报错)
		/// </summary>
		None = 0,
		/// <summary>
		/// 普通卡
		/// </summary>
		Normal = 1,
		/// <summary>
		/// 觉醒卡
		/// </summary>
		Awaken = 2,
	}

	/// <summary>
	/// Switches the display between the current card and its connected card. It acts only when the
	/// value changes. Example: curCard is awakened with ConnectionID 12, and Normal is chosen, so
	/// card 12 is shown. If curCard is already normal, it is shown again. RefreshWnd then resets
	/// viewType from the IsAwaken flag of the card it drew.
	/// </summary>
	public ViewCardType ViewType
	{
		set
		{
			if (viewType != value)
			{
				viewType = value;

				switch (viewType)
				{
				case ViewCardType.Normal:
					{
						if (curCard.IsAwaken)
						{
							if (curCard.ConnectionID != 0)
							{
								RefCard refCard = RefCard.GetCardData(curCard.ConnectionID);
								RefreshWnd(refCard);
							}
						}
						else
						{
							RefreshWnd(curCard);
						}
					}
					break;
				case ViewCardType.Awaken:
					{
						if (curCard.IsAwaken == false)
						{
							if (curCard.ConnectionID != 0)
							{
								RefCard refCard = RefCard.GetCardData(curCard.ConnectionID);
								RefreshWnd(refCard);
							}
						}
						else
						{
							RefreshWnd(curCard);
						}
					}
					break;
				}
			}
		}
	}

	#endregion

	#region Widget

	UIButton btnClose;
	UIButton btnChannel;
	UILabelEx lblChannelTxt;

	UILabelEx cardName;
	UILabelEx cardDesc;

	UIPanel fatePanel;
	UITable fateTable;
	UIScrollView fateSv;

	ViewCardGroup viewCardGroup;

	UISkill activeSkill;
	UISkill leaderSkill;

	List<UIFateGroup> fateList = new List<UIFateGroup>();

	#region UI ToggleList

	UIButton btnNormal;
	UIButton btnAwaken;

	UISprite sptNormal;
	UISprite sptAwaken;

	private Transform normalRole;
	private Transform awakenRole;

	UILabelEx lblUnableAwaken;
	#endregion

	#endregion

	#region Data



	/// <summary>
	/// 被动技能组。
	/// </summary>
	UISkillBase[] passiveSkill = new UISkillBase[PASSIVE_SKILL_COUNT];
	/// <summary>
	/// Index 0 is the normal-form toggle and index 1 is the awakened-form toggle, matching the
	/// order set in OnInitUIControlLogic.
	/// </summary>
	UIToggle[] tgeCardType = new UIToggle[2];

	/// <summary>
	/// The entry being viewed. It is also the key that OnViewPreCard and OnViewNextCard look up in
	/// cardsList, and it supplies CanMergr and CurChipCount for the access button.
	/// </summary>
	private CardManualData cardData;
	/// <summary>
	/// 当前的卡
	/// </summary>
	private RefCard curCard;

	private ViewCardType viewType;

	#endregion

	#region ViewCardAnim

	private UIPanel cardViewPanel;
	private UIButton scaleCard;

	private TweenPosition moveTween;
	private TweenScale scaleTween;
	private TweenEuler rotateTween;
	private TweenAlpha shadeTween;
	private UIEventTrigger shadeEvent;

	#endregion

	#region Btn PreAndNextCard


	private UIButton btnPreCard;
	private UIButton btnNextCard;

	/// <summary>
	/// Entries the previous and next buttons cycle through. The buttons are shown only when it
	/// holds more than one entry.
	/// </summary>
	private List<CardManualData> cardsList = new List<CardManualData>();

	#endregion

	#region CallBack

	/// <summary>
	/// Finds every widget by its path in the prefab and binds click handlers once. The paths must
	/// match the prefab hierarchy. The passive slots are looked up as Spt_PassiveSkill_1 to
	/// Spt_PassiveSkill_4.
	/// </summary>
	protected override void OnInitUIControlLogic()
	{
		base.OnInitUIControlLogic();

		fateList.Clear();

		cardViewPanel = uiPrefab.GetChildControl<UIPanel>("CardViewPanel");

		viewCardGroup = new ViewCardGroup();
		viewCardGroup.InitGroup(uiPrefab.GetChildControl<Transform>("CardViewPanel/CardPreview").gameObject);
		scaleCard = uiPrefab.GetChildControl<UIButton>("CardViewPanel/CardPreview/Btn_ScaleCard");
		moveTween = uiPrefab.GetChildControl<TweenPosition>("CardViewPanel/CardPreview");
		scaleTween = uiPrefab.GetChildControl<TweenScale>("CardViewPanel/CardPreview");
		rotateTween = uiPrefab.GetChildControl<TweenEuler>("CardViewPanel/CardPreview");
		shadeTween = uiPrefab.GetChildControl<TweenAlpha>("CardViewPanel/Spt_Shade");
		// Clicking the shade plays the zoom tweens backward, so tapping outside the enlarged card
		// shrinks it.
		shadeEvent = NGUITools.AddMissingComponent<UIEventTrigger>(shadeTween);

		EventDelegate.Set(scaleCard.onClick, ToggleScaleCardView);
		EventDelegate.Set(shadeEvent.onClick, ReserveScaleCardView);

		btnClose = uiPrefab.GetChildControl<UIButton>("Btn_Close");
		EventDelegate.Set(btnClose.onClick, Close);

		btnChannel = uiPrefab.GetChildControl<UIButton>("Btn_AcquiringWay");
		EventDelegate.Set(btnChannel.onClick, OnOpenAccessWindow);
		lblChannelTxt = uiPrefab.GetChildControl<UILabelEx>("Btn_AcquiringWay/Lbl_Text");

		cardDesc = uiPrefab.GetChildControl<UILabelEx>("Lbl_InstructionInfo");
		cardName = uiPrefab.GetChildControl<UILabelEx>("Lbl_Name");

		fatePanel = uiPrefab.GetChildControl<UIPanel>("UISv_Fate/Panel");
		fateTable = fatePanel.gameObject.GetComponentInChildrenFast<UITable>();
		fateSv = fatePanel.gameObject.GetComponentInChildrenFast<UIScrollView>();

		btnNormal = uiPrefab.GetChildControl<UIButton>("RoleImage/Spt_HeadBefor/Tge_Normal");
		tgeCardType[0] = uiPrefab.GetChildControl<UIToggle>("RoleImage/Spt_HeadBefor/Tge_Normal");
		// These handlers go through the ViewType property rather than the field, so clicking a
		// portrait triggers the refresh logic.
		EventDelegate.Set(btnNormal.onClick, delegate()
		{
			ViewType = ViewCardType.Normal;
		});

		btnAwaken = uiPrefab.GetChildControl<UIButton>("RoleImage/Spt_HeadAfter/Tge_Awake");
		tgeCardType[1] = uiPrefab.GetChildControl<UIToggle>("RoleImage/Spt_HeadAfter/Tge_Awake");
		EventDelegate.Set(btnAwaken.onClick, delegate()
		{
			ViewType = ViewCardType.Awaken;
		});

		sptNormal = uiPrefab.GetChildControl<UISprite>("RoleImage/Spt_HeadBefor/Spt_Portrait");
		sptAwaken = uiPrefab.GetChildControl<UISprite>("RoleImage/Spt_HeadAfter/Spt_Portrait");
		normalRole = uiPrefab.GetChildControl<Transform>("RoleImage/Spt_HeadBefor");
		awakenRole = uiPrefab.GetChildControl<Transform>("RoleImage/Spt_HeadAfter");
		lblUnableAwaken = uiPrefab.GetChildControl<UILabelEx>("RoleImage/Lbl_UnableAwaken");


		subUIPanels.Add(fatePanel);
		subUIPanels.Add(cardViewPanel);


		activeSkill = new UISkill();
		activeSkill.InitGroup(uiPrefab.GetChildControl<Transform>("Skill/Spt_AutoSkill").gameObject);

		leaderSkill = new UISkill();
		leaderSkill.InitGroup(uiPrefab.GetChildControl<Transform>("Skill/Spt_CaptainSkill").gameObject);

		for (int i = 0; i < passiveSkill.Length; i++)
		{
			passiveSkill[i] = new UISkillBase();
			passiveSkill[i].InitGroup(uiPrefab.GetChildControl<Transform>("Skill/PassiveSkill/Spt_PassiveSkill_" + (i + 1)).gameObject);
		}

		btnPreCard = uiPrefab.gameObject.GetChildControl<UIButton>("Btn_Left");
		btnNextCard = uiPrefab.gameObject.GetChildControl<UIButton>("Btn_Right");

		EventDelegate.Set(btnPreCard.onClick, OnViewPreCard);
		EventDelegate.Set(btnNextCard.onClick, OnViewNextCard);

	}


	/// <summary>
	/// Each handler registered here is removed in OnPreClose with the same numbers. The two lists
	/// must be kept in step.
	/// </summary>
	protected override void OnPreOpen()
	{
		base.OnPreOpen();

		Singleton<ProtolHandler>.Instance.RegisterHandler(2, 58, OnUnlockCard, false);
		Singleton<ProtolHandler>.Instance.RegisterHandler(8, 50, OnAddCardchip, false);
		Singleton<ProtolHandler>.Instance.RegisterHandler(8,51,OnDelCardchip, false);


		// Lets the global return action close this window while it is open.
		EventDelegate.Add(Launch.OnClickReturn, DoClose);
	}

	protected override void OnPreClose()
	{
		base.OnPreClose();

		Singleton<ProtolHandler>.Instance.UnregisterHandler(2, 58, OnUnlockCard);
		Singleton<ProtolHandler>.Instance.UnregisterHandler(8, 50, OnAddCardchip);
		Singleton<ProtolHandler>.Instance.UnregisterHandler(8, 51, OnDelCardchip);

		EventDelegate.Remove(Launch.OnClickReturn, DoClose);

		// Returns the fate scroll view to its start position, so a later opening does not keep the
		// old scroll offset.
		fateSv.ResetPosition();
	}

	/// <summary>
	/// curCard must already be set by OpenWindow, because DoOpen reaches this method before
	/// anything else assigns it.
	/// </summary>
	protected override void OnOpen()
	{
		base.OnOpen();

		RefreshWnd(curCard);
		Singleton<CardManualMgr>.Instance.DelNewCardRecord(curCard.ID);
	}

	/// <summary>
	/// Clears the skill slots and labels so stale data is not seen while the window is next opened.
	/// </summary>
	protected override void OnClose()
	{
		base.OnClose();
		viewCardGroup.SetCardGroupValue(null, this);
		cardName.text = string.Empty;
		cardDesc.text = string.Empty;

		activeSkill.SetSkillGroupValue(null, string.Empty);
		leaderSkill.SetSkillGroupValue(null, string.Empty);
		for (int i = 0; i < passiveSkill.Length; i++)
		{
			passiveSkill[i].SetSkillGroupValue(null, string.Empty);
		}

		lblUnableAwaken.gameObject.SetActive(false);
	}

	/// <summary>
	/// 刷新数据
	/// </summary>
	/// <param name="_refCard"></param>
	private void RefreshWnd(RefCard _refCard)
	{
		// A null card is logged and ignores the rest of the refresh, leaving the previous contents
		// on screen.
		if (_refCard == null)
		{
			Debug.LogError("refCard == null");
			return;
		}

		int cardCount = cardsList.Count;
		btnPreCard.gameObject.SetActive(cardCount > 1);
		btnNextCard.gameObject.SetActive(cardCount > 1);

		CardInfo cardInfo = new CardInfo();
		cardInfo.level = 1;
		// The preview uses StarLevel[1] at level 1. With fewer than two entries, the error is
		// logged and starLevel keeps the default of CardInfo.
		if (_refCard.StarLevel.Count >= 2)
		{
			cardInfo.starLevel = _refCard.StarLevel[1];
		}
		else
		{
			Debug.LogError("CardID:  " + _refCard.ID + "\t\tStarLevel.Count:  " + _refCard.StarLevel.Count);
		}
		cardInfo.cardData = _refCard;
		viewCardGroup.defaultAnim = true;
		viewCardGroup.SetCardGroupValue(cardInfo, this);
		viewCardGroup.preview.ClickAvatar(true);

		cardName.text = _refCard.GetName();
		cardDesc.text = _refCard.GetDescription();

		normalRole.gameObject.SetActive(true);
		awakenRole.gameObject.SetActive(true);

		// Sets the field, not the property, so the refresh does not start the ViewType setter
		// again. The lit toggle follows the card drawn.
		if (_refCard.IsAwaken)
		{
			tgeCardType[1].value = true;
			viewType = ViewCardType.Awaken;
		}
		else
		{
			tgeCardType[0].value = true;
			viewType = ViewCardType.Normal;
		}

		lblUnableAwaken.gameObject.SetActive(false);

		// The button offers merging only for a mergeable entry viewed in normal form, and it is
		// disabled for the awakened form. OnOpenAccessWindow repeats the same test.
		lblChannelTxt.text = cardData.CanMergr && viewType == ViewCardType.Normal ? GameMessage.GetLang("$Win_CardManualAccess_Merge") : GameMessage.GetLang("$Win_CardManualAccess_Obtain");
		btnChannel.isEnabled = viewType == ViewCardType.Normal;

		// An awakened card puts its own model on the awakened portrait and its connected card's
		// model on the normal portrait. A connected card that cannot be found leaves that
		// portrait's sprite unchanged.
		if (_refCard.IsAwaken == true)
		{
			RefIcon.SetSprite(sptAwaken, RefModel.GetModel(_refCard.ModelID).GetIconID());

			if (_refCard.ConnectionID != 0)
			{
				RefCard connectCard = RefCard.GetCardData(_refCard.ConnectionID);
				if (connectCard != null)
				{
					RefIcon.SetSprite(sptNormal, RefModel.GetModel(connectCard.ModelID).GetIconID());
				}
			}
		}
		else
		{
			// A normal card with no connected card has no awakened form, so both portraits are
			// hidden and the label saying it cannot awaken is shown instead.
			if (_refCard.ConnectionID == 0)
			{
				normalRole.gameObject.SetActive(false);
				awakenRole.gameObject.SetActive(false);

				//界面显示未觉醒Label
				lblUnableAwaken.gameObject.SetActive(true);
			}
			else
			{
				RefIcon.SetSprite(sptNormal, RefModel.GetModel(_refCard.ModelID).GetIconID());

				if (_refCard.ConnectionID != 0)
				{
					RefCard connectCard = RefCard.GetCardData(_refCard.ConnectionID);
					if (connectCard != null)
					{
						RefIcon.SetSprite(sptAwaken, RefModel.GetModel(connectCard.ModelID).GetIconID());
					}
				}
			}

		}

		// The active slot's label gets the skill name, while the leader slot's label gets the
		// skill introduction.
		if (_refCard.ActiveSkillID != 0)
		{
			RefSkillInfo refSkill = RefSkillInfo.GetRefSkillInfo(_refCard.ActiveSkillID);
			activeSkill.SetSkillGroupValue(refSkill, refSkill.GetSkillName());
		}
		else
		{
			activeSkill.SetSkillGroupValue(null, string.Empty);
		}
		if (_refCard.LeaderSkillID != 0)
		{
			RefSkillInfo refSkill = RefSkillInfo.GetRefSkillInfo(_refCard.LeaderSkillID);
			leaderSkill.SetSkillGroupValue(refSkill, refSkill.GetSkillIntroduce());
		}
		else
		{
			leaderSkill.SetSkillGroupValue(null, string.Empty);
		}

		// Only the first PASSIVE_SKILL_COUNT (4) passive IDs are shown. A missing index or an ID
		// of 0 leaves that slot empty.
		for (int i = 0; i < PASSIVE_SKILL_COUNT; i++)
		{
			if (i < _refCard.PassiveSkillID.Count && _refCard.PassiveSkillID[i] != 0)
			{
				RefSkillInfo refSkill = RefSkillInfo.GetRefSkillInfo(_refCard.PassiveSkillID[i]);
				passiveSkill[i].SetSkillGroupValue(refSkill);
			}
			else
			{
				passiveSkill[i].SetSkillGroupValue(null, string.Empty);
			}
		}
	}

	/// <summary>
	/// 刷新羁绊信息
	/// </summary>
	/// <param name="_refCard"></param>
	private void RefreshFateInfo(RefCard _refCard)
	{
		// Fate groups are reused between cards. Example: with 3 groups built, a card with 5 fates
		// creates 2 more from FateTemp.prefab. A later card with 2 fates fills groups 0 and 1 and
		// clears groups 2 to 4.
		List<EquipInfo> equipItems = new List<EquipInfo>();
		int fateCount = _refCard.FateID.Count;
		for (int i = 0; i < fateCount; i++)
		{
			CardTeamData ct = Singleton<CardTeamMgr>.Instance.GetTeam(TeamType.Normal);
			// Each fate is built with an empty equipment list and the normal team, and marked
			// open, so the manual shows every fate without needing any owned cards.
			FateData fateData = new FateData(_refCard.FateID[i], 0, equipItems, ct);
			fateData.fateOpen = true;
			if (i >= fateList.Count)
			{
				UIFateGroup fateGroup = new UIFateGroup();
				fateGroup.InitGroup(NGUITools.AddChild(fateTable.gameObject, Singleton<LocalAssetMgr>.Instance.Load_UIAsset<GameObject>("FateTemp.prefab")));
				fateList.Add(fateGroup);
			}

			fateList[i].SetGroupValue(fateData);
		}

		for (int i = fateCount; i < fateList.Count; i++)
		{
			fateList[i].SetGroupValue(null);
		}
		// Asks the table to lay out its children again, since groups may have been added or
		// cleared.
		fateTable.repositionNow = true;
	}

	/// <summary>
	/// Clears the same widgets as OnClose without running the base close logic.
	/// </summary>
	private void ResetWindow()
	{
		viewCardGroup.SetCardGroupValue(null, this);
		cardName.text = string.Empty;
		cardDesc.text = string.Empty;

		activeSkill.SetSkillGroupValue(null, string.Empty);
		leaderSkill.SetSkillGroupValue(null, string.Empty);
		for (int i = 0; i < passiveSkill.Length; i++)
		{
			passiveSkill[i].SetSkillGroupValue(null, string.Empty);
		}

		lblUnableAwaken.gameObject.SetActive(false);
	}

	/// <summary>
	/// A null entry is logged and rejected. The fate list is rebuilt from the new card before
	/// cardData and curCard are replaced. An empty params array leaves cardsList empty, which hides
	/// the navigation buttons.
	/// </summary>
	public void OpenWindow(CardManualData _data, params CardManualData[] _cardsList)
	{
		if (_data == null)
		{
			Debug.LogError("传入的参数有错！不能为null");
			return;
		}

		RefreshFateInfo(_data.card);
		cardData = _data;

		cardsList.Clear();
		// The navigation handlers pass cardsList.ToArray(), so the list is copied before it is
		// cleared here and refilled from that copy.
		cardsList.AddRange(_cardsList);

		curCard = _data.card;

		// On the first open, DoOpen leads to OnOpen, which does the refresh. If the window is
		// already open, the refresh is done here directly.
		if (!hasOpen)
		{
			DoOpen();
		}
		else
		{
			RefreshWnd(curCard);
			Singleton<CardManualMgr>.Instance.DelNewCardRecord(curCard.ID);
		}
	}

	/// <summary>
	/// Plays all four tweens backward to the unzoomed state, whatever their current direction.
	/// </summary>
	void ReserveScaleCardView()
	{
		moveTween.PlayReverse();
		scaleTween.PlayReverse();
		shadeTween.PlayReverse();
		rotateTween.PlayReverse();
	}

	/// <summary>
	/// Each click flips the direction of the four tweens together, switching between the zoomed and
	/// the normal view.
	/// </summary>
	void ToggleScaleCardView()
	{
		moveTween.Toggle();
		scaleTween.Toggle();
		shadeTween.Toggle();
		rotateTween.Toggle();
	}

	/// <summary>
	/// Steps back with wraparound. Example: at index 0 of 3 entries, preIndex becomes 2. If the
	/// current entry is not in the list, nothing happens.
	/// </summary>
	void OnViewPreCard()
	{
		int index = cardsList.IndexOf(cardData);
		if (index == -1)
		{
			return;
		}
		int preIndex = index - 1;

		if (preIndex < 0)
		{
			preIndex = cardsList.Count - 1;
		}

		OpenWindow(cardsList[preIndex], cardsList.ToArray());

	}
	/// <summary>
	/// Steps forward with wraparound. Example: at index 2 of 3 entries, nextIndex becomes 0.
	/// </summary>
	void OnViewNextCard()
	{
		int index = cardsList.IndexOf(cardData);
		if (index == -1)
		{
			return;
		}

		int nextIndex = index + 1;

		if (nextIndex > cardsList.Count - 1)
		{
			nextIndex = 0;
		}

		OpenWindow(cardsList[nextIndex], cardsList.ToArray());

	}

	#region ProtocolHandler
	/// <summary>
	/// 解锁卡片
	/// </summary>
	/// <param name="_msg"></param>
	void OnUnlockCard(RenreVio.NetworkPacket _msg)
	{
		// A failed unlock is ignored. Otherwise the manual entry for the card ID replaces the
		// viewed one and the window is redrawn.
		var msg = _msg.GetPacketData<global::c2g.S_UnlockCard.data>();

		if (msg.success == false)
		{
			return;
		}

		CardManualData newCardData = Singleton<CardManualMgr>.Instance.GetCardManualData(msg.cardId);
		if (newCardData == null)
		{
			return;
		}

		cardData = newCardData;
		curCard = cardData.card;
		RefreshWnd(curCard);
	}

	void OnAddCardchip(RenreVio.NetworkPacket _msg)
	{
		var msg = _msg.GetPacketData<global::c2g.S_AddCardchip.data>();

		// The chip ID is used as the manual lookup key. An unknown ID leaves the window unchanged.
		CardManualData newCardData = Singleton<CardManualMgr>.Instance.GetCardManualData(msg.chipId);
		if (newCardData == null)
		{
			return;
		}

		cardData = newCardData;
		curCard = cardData.card;
		RefreshWnd(curCard);
	}

	void OnDelCardchip(RenreVio.NetworkPacket _msg)
	{
		var msg = _msg.GetPacketData<global::c2g.S_DelCardchip.data>();

		CardManualData newCardData = Singleton<CardManualMgr>.Instance.GetCardManualData(msg.chipId);
		if (newCardData == null)
		{
			return;
		}

		cardData = newCardData;
		curCard = cardData.card;
		RefreshWnd(curCard);
	}


	#endregion

	/// <summary>
	/// There are three cases. A mergeable entry in normal view opens the merge window with the
	/// current chip count. An awakened curCard with a connection opens the access window for its
	/// connected card. Any other case opens it for curCard.
	/// </summary>
	void OnOpenAccessWindow()
	{
		if (cardData.CanMergr && viewType == ViewCardType.Normal)
		{
			RewardStruct rewardStruct = new RewardStruct(PrizeType.Cardchip, curCard.ID, cardData.CurChipCount);
			BaseWindowWrapper<BagMergeWindow>.Open();
			BaseWindowWrapper<BagMergeWindow>.instance.SetData(rewardStruct);
		}
		else if (curCard.IsAwaken && curCard.ConnectionID != 0)
		{
			RefCard cardRef = RefCard.GetCardData(curCard.ConnectionID);
			if (cardRef != null)
			{
				BaseWindowWrapper<CardManualAccessWindow>.instance.OpenTheWindow(cardRef);
			}
		}
		else
		{
			BaseWindowWrapper<CardManualAccessWindow>.instance.OpenTheWindow(curCard);
		}
	}


	#endregion


}
