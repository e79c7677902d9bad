/*
 * Runs the card detail window: a scrolling list of the player's cards plus four tabs (hero,
 * detail, skill, awaken) that show whichever card is selected. Clicking a list entry sets
 * currentCard and calls RefreshWnd, which rebuilds the preview model and then refreshes the active
 * tab. A tab change goes through the TogViewType setter to the same refresh but leaves the model
 * alone. Star-up, quality-up, skill upgrade and awakening only send a request; the handlers
 * registered in OnPreOpen play effects and refresh when the server replies. The nested widget
 * classes read currentCard from the shared window instance, so they should only be refreshed once
 * a card has been chosen.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class CardDetailWindow : BaseWindowWrapper<CardDetailWindow>
{
	/// <summary>
	/// Controls the awaken tab. It caches its widgets once in InitAwakeShow, redraws them from the
	/// window's currentCard in RefreshAwakeInfo, runs client-side checks before sending the awaken
	/// request in Awake, and handles the server's answer in OnCardAwake.
	/// </summary>
	public class CardAwakeWindow
	{
		/// <summary>
		/// Item id used both for the reference-data lookup (icon, name, description) and for the
		/// player's inventory count of the awaken material.
		/// </summary>
		private int evolutionStoneId = 100;

		private UILabelEx Lbl_Condition1;

		private UILabelEx Lbl_Condition2;

		private UISprite awakeBeforeSprite;

		private UISprite awakeAfterSprite;

		private UISprite spt_BgUp;

		private UISprite spt_QualityCondition;

		private UISprite spt_StartCondition;

		private UISprite evolutionStoneSprite;

		private UIEventTrigger evolutionStoneTrigger;

		private UILabelEx evolutionStoneHasCountLabel;

		private UILabelEx evolutionStoneNeedCountLabel;

		private UIButtonEx awakeButton;

		private UILabelEx spendGoldLabel;

		private CardDetailWindow.ElementEffect elementEffectBefore;

		private CardDetailWindow.ElementEffect elementEffectAfter;

		private CardDetailWindow.SkillGroup skillGroupBefore;

		private CardDetailWindow.SkillGroup skillGroupAfter;

		private UISprite spt_WakeUpFinish;

		private UISprite spt_WakeUpCannot;

		private GameObject condition;

		private GameObject effect;

		private GameObject uiPrefab;

		private string awakeString;

		private UILabelEx buttonLabel;

		/// <summary>
		/// Default colour of the owned-stone label, read at init. RefreshAwakeInfo restores it once
		/// the player holds enough stones after it was turned red.
		/// </summary>
		private Color OriginColor;

		/// <summary>
		/// Stops the awaken effect state machine if the effect controller was attached to the NGUI
		/// camera. When no awaken ever succeeded the component is absent and nothing happens.
		/// </summary>
		public void OnClose()
		{
			GameObject gameObject = NGUITools.FindCameraForLayer(Layer.NGUILayer).gameObject;
			CardAwakeEffectController component = gameObject.GetComponent<CardAwakeEffectController>();
			if (null != component)
			{
				component.StopFSM();
			}
		}

		/// <summary>
		/// Shows a tooltip for the awaken material while the icon is held down; ReleaseEvolution
		/// hides it when the press ends. If the item id has no reference entry, no tooltip appears.
		/// </summary>
		public void PressEvolutionStone()
		{
			RefItem refItem = RefItem.GetRefItem(this.evolutionStoneId);
			if (refItem != null)
			{
				Singleton<ItemToolTips>.Instance.ShowItemTips(this.evolutionStoneTrigger.gameObject, UIWidget.Pivot.Center, refItem.IconID, refItem.GetName(), string.Empty, refItem.GetDescription());
			}
		}

		public void ReleaseEvolution()
		{
			Singleton<ItemToolTips>.Instance.HideToolTips();
		}

		/// <summary>
		/// Looks up every awaken widget by its path under the window prefab and wires the button
		/// and press handlers. A null prefab returns before any field is set, so later refresh
		/// calls would then hit null widgets. It must run before RefreshAwakeInfo.
		/// </summary>
		public void InitAwakeShow(GameObject _uiPrefab)
		{
			this.uiPrefab = _uiPrefab;
			if (this.uiPrefab == null)
			{
				return;
			}
			this.Lbl_Condition1 = this.uiPrefab.GetChildControl<UILabelEx>("Container_WakeUp/UISv_EffectAndCondition/Panel/Condition/Lbl_Condition1");
			this.Lbl_Condition2 = this.uiPrefab.GetChildControl<UILabelEx>("Container_WakeUp/UISv_EffectAndCondition/Panel/Condition/Lbl_Condition2");
			this.awakeBeforeSprite = this.uiPrefab.GetChildControl<UISprite>("Container_WakeUp/Spt_WakeUpBefore");
			this.awakeAfterSprite = this.uiPrefab.GetChildControl<UISprite>("Container_WakeUp/Spt_WakeUpAfter");
			this.spt_BgUp = this.uiPrefab.GetChildControl<UISprite>("Container_WakeUp/Spt_BgUp");
			this.spt_QualityCondition = this.uiPrefab.GetChildControl<UISprite>("Container_WakeUp/UISv_EffectAndCondition/Panel/Condition/Spt_Check");
			this.spt_StartCondition = this.uiPrefab.GetChildControl<UISprite>("Container_WakeUp/UISv_EffectAndCondition/Panel/Condition/Spt_Check2");
			this.evolutionStoneSprite = this.uiPrefab.GetChildControl<UISprite>("Container_WakeUp/UISv_EffectAndCondition/Panel/Condition/Spt_SpendItem4");
			// The material icon may lack an event trigger, so one is added if missing. The
			// press/release pair then drives the tooltip.
			this.evolutionStoneTrigger = NGUITools.AddMissingComponent<UIEventTrigger>(this.evolutionStoneSprite);
			EventDelegate.Set(this.evolutionStoneTrigger.onPress, new EventDelegate.Callback(this.PressEvolutionStone));
			EventDelegate.Set(this.evolutionStoneTrigger.onRelease, new EventDelegate.Callback(this.ReleaseEvolution));
			this.evolutionStoneHasCountLabel = this.uiPrefab.GetChildControl<UILabelEx>("Container_WakeUp/UISv_EffectAndCondition/Panel/Condition/Spt_SpendItem4/Lbl_SpendNumOwn");
			// Read before any refresh recolours the label, so the prefab's original colour is what
			// gets captured.
			this.OriginColor = this.evolutionStoneHasCountLabel.color;
			this.evolutionStoneNeedCountLabel = this.uiPrefab.GetChildControl<UILabelEx>("Container_WakeUp/UISv_EffectAndCondition/Panel/Condition/Spt_SpendItem4/Lbl_SpendNum");
			this.awakeButton = this.uiPrefab.GetChildControl<UIButtonEx>("Container_WakeUp/Btn_WakeUp");
			this.buttonLabel = this.awakeButton.gameObject.GetChildControl<UILabelEx>("Lbl_WakeUp");
			// Keeps the prefab's button caption so the awaken state can restore it after the label
			// was switched to "finished" or "cannot awaken" text.
			this.awakeString = this.buttonLabel.text;
			EventDelegate.Set(this.awakeButton.onClick, new EventDelegate.Callback(this.Awake));
			this.spendGoldLabel = this.uiPrefab.GetChildControl<UILabelEx>("Container_WakeUp/Lbl_SpendGold");
			this.condition = this.uiPrefab.transform.FindChild("Container_WakeUp/UISv_EffectAndCondition/Panel/Condition").gameObject;
			this.effect = this.uiPrefab.transform.FindChild("Container_WakeUp/UISv_EffectAndCondition/Panel/Effect").gameObject;
			this.spt_WakeUpFinish = this.uiPrefab.GetChildControl<UISprite>("Container_WakeUp/Spt_WakeUpFinish");
			// Both status sprites start hidden. RefreshAwakeInfo decides later which of them, if
			// either, is shown.
			this.spt_WakeUpFinish.gameObject.SetActive(false);
			this.spt_WakeUpCannot = this.uiPrefab.GetChildControl<UISprite>("Container_WakeUp/Spt_WakeUpCannot");
			this.spt_WakeUpCannot.gameObject.SetActive(false);
			// The false/true flag picks the source card: the "before" widgets read the current
			// card, the "after" widgets read the card it links to through ConnectionID.
			this.elementEffectBefore = new CardDetailWindow.ElementEffect(this.effect, "Spt_Before", false);
			this.elementEffectAfter = new CardDetailWindow.ElementEffect(this.effect, "Spt_After", true);
			this.skillGroupBefore = new CardDetailWindow.SkillGroup(this.effect, "Spt_SkillBefore/Spt_Icon", false);
			this.skillGroupAfter = new CardDetailWindow.SkillGroup(this.effect, "Spt_SkillAfter/Spt_Icon", true);
			// Both the mask panel and the scroll panel are registered with the owning window's
			// sub-panel list, the same list the window fills with its own panels.
			UIPanel childControl = this.uiPrefab.GetChildControl<UIPanel>("Mask");
			BaseWindowWrapper<CardDetailWindow>.instance.subUIPanels.Add(childControl);
			childControl = this.uiPrefab.GetChildControl<UIPanel>("Container_WakeUp/UISv_EffectAndCondition/Panel");
			BaseWindowWrapper<CardDetailWindow>.instance.subUIPanels.Add(childControl);
		}

		/// <summary>
		/// Writes the awaken gold cost and colours it green when the player's money covers it, red
		/// otherwise. Example: money 500 and GoldCount 300 gives green; money 200 gives red. With
		/// no argument, the cost row comes from the current card's AwakenID. If that lookup returns
		/// null, the label is left unchanged.
		/// </summary>
		public void RefreshGoldCost(RefQualityUpInfo _refQualityUpInfo = null)
		{
			if (_refQualityUpInfo == null)
			{
				CardInfo currentCard = BaseWindowWrapper<CardDetailWindow>.instance.currentCard;
				_refQualityUpInfo = RefQualityUpInfo.GetQualityUpInfo(currentCard.cardData.AwakenID);
			}
			if (_refQualityUpInfo != null)
			{
				this.spendGoldLabel.text = _refQualityUpInfo.GoldCount.ToString();
				if (Singleton<PlayerInforMgr>.Instance.playerInfo.money >= _refQualityUpInfo.GoldCount)
				{
					this.spendGoldLabel.color = Color.green;
				}
				else
				{
					this.spendGoldLabel.color = Color.red;
				}
			}
		}

		/// <summary>
		/// Puts the tab into one of three states: already awakened, cannot awaken, or awakenable.
		/// In the third state it fills in the conditions, material and gold cost, the before/after
		/// icons, and the element and skill comparisons.
		/// </summary>
		public void RefreshAwakeInfo()
		{
			CardInfo currentCard = BaseWindowWrapper<CardDetailWindow>.instance.currentCard;
			// A card "cannot awaken" when it is not awakened yet and lacks either a linked card
			// (ConnectionID 0) or an awaken row (AwakenID 0). Example: IsAwaken false,
			// ConnectionID 0 sets the flag. IsAwaken true clears it whatever the ids are.
			bool flag = !currentCard.cardData.IsAwaken && (currentCard.cardData.ConnectionID == 0 || currentCard.cardData.AwakenID == 0);
			bool isAwaken = currentCard.cardData.IsAwaken;
			this.spt_WakeUpCannot.gameObject.SetActive(flag);
			this.spt_WakeUpFinish.gameObject.SetActive(isAwaken);
			// The condition, effect, button, icons and gold widgets are shown only in the
			// awakenable state. The awakened and cannot-awaken states rely on the status sprites
			// alone.
			this.condition.SetActive(!isAwaken && !flag);
			this.effect.SetActive(!isAwaken && !flag);
			this.awakeButton.gameObject.SetActive(!isAwaken && !flag);
			this.awakeAfterSprite.gameObject.SetActive(!isAwaken && !flag);
			this.awakeBeforeSprite.gameObject.SetActive(!isAwaken && !flag);
			this.spt_BgUp.gameObject.SetActive(!isAwaken && !flag);
			this.spendGoldLabel.gameObject.SetActive(!isAwaken && !flag);
			if (currentCard.cardData.IsAwaken)
			{
				this.buttonLabel.text = GameMessage.GetLang("WakeUpAndFinish");
				this.awakeButton.isEnabled = false;
			}
			else if (!currentCard.cardData.IsAwaken && currentCard.cardData.ConnectionID > 0 && currentCard.cardData.AwakenID > 0)
			{
				this.buttonLabel.text = this.awakeString;
				this.awakeButton.isEnabled = true;
				if (currentCard == null)
				{
					return;
				}
				RefQualityUpInfo qualityUpInfo = RefQualityUpInfo.GetQualityUpInfo(currentCard.cardData.AwakenID);
				this.Lbl_Condition1.text = string.Format(GameMessage.GetLang("StartLevel"), qualityUpInfo.StarLevel.ToString());
				this.spt_StartCondition.gameObject.SetActive(currentCard.starLevel >= qualityUpInfo.StarLevel);
				if (currentCard.starLevel >= qualityUpInfo.StarLevel)
				{
					this.Lbl_Condition1.color = Color.green;
				}
				else
				{
					this.Lbl_Condition1.color = Color.gray;
				}
				string lang = GameMessage.GetLang(qualityUpInfo.QualityLevel.ToString());
				this.Lbl_Condition2.text = string.Format(GameMessage.GetLang("QualityLevel"), lang);
				this.spt_QualityCondition.gameObject.SetActive(currentCard.quality >= (int)qualityUpInfo.QualityLevel);
				if (currentCard.quality >= (int)qualityUpInfo.QualityLevel)
				{
					this.Lbl_Condition2.color = Color.green;
				}
				else
				{
					this.Lbl_Condition2.color = Color.gray;
				}
				// A missing inventory entry counts as zero stones, so the comparison below still
				// works when the player has never owned the item.
				int num = 0;
				if (Singleton<ItemMgr>.Instance.itemList.ContainsKey(this.evolutionStoneId))
				{
					ItemInfo itemInfo = Singleton<ItemMgr>.Instance.itemList[this.evolutionStoneId];
					num = itemInfo.count;
				}
				RefIcon.SetSprite(this.evolutionStoneSprite, RefItem.GetRefItem(this.evolutionStoneId).IconID);
				this.evolutionStoneHasCountLabel.text = num.ToString();
				this.evolutionStoneNeedCountLabel.text = "/" + qualityUpInfo.EvolutionStoneCount.ToString();
				// Only the owned count turns red on a shortfall. The required "/N" label keeps its
				// prefab colour.
				if (num >= qualityUpInfo.EvolutionStoneCount)
				{
					this.evolutionStoneHasCountLabel.color = this.OriginColor;
				}
				else
				{
					this.evolutionStoneHasCountLabel.color = Color.red;
				}
				// Hands over the row already looked up so RefreshGoldCost does not query it again.
				this.RefreshGoldCost(qualityUpInfo);
				// The "before" icon comes from the current card's model, the "after" icon from the
				// model of the linked card.
				RefIcon.SetSprite(this.awakeBeforeSprite, RefModel.GetModel(currentCard.cardData.ModelID).GetIconID());
				RefCard cardData = RefCard.GetCardData(currentCard.cardData.ConnectionID);
				RefIcon.SetSprite(this.awakeAfterSprite, RefModel.GetModel(cardData.ModelID).GetIconID());
				this.elementEffectBefore.Refresh();
				this.elementEffectAfter.Refresh();
				this.skillGroupBefore.Refresh();
				this.skillGroupAfter.Refresh();
			}
			else
			{
				this.buttonLabel.text = GameMessage.GetLang("CantWakeUp");
				this.awakeButton.isEnabled = false;
			}
		}

		/// <summary>
		/// Runs when the awaken button is clicked. It checks, in this order, quality, star level,
		/// stone count and gold, and each failure shows a fly-up notice and stops. Only when all
		/// pass is the request sent. Example: quality is fine but star level 3 is below a required
		/// 5, so the star-level notice shows and nothing is sent.
		/// </summary>
		private void Awake()
		{
			CardInfo currentCard = BaseWindowWrapper<CardDetailWindow>.instance.currentCard;
			if (currentCard == null)
			{
				return;
			}
			RefQualityUpInfo qualityUpInfo = RefQualityUpInfo.GetQualityUpInfo(currentCard.cardData.AwakenID);
			string text = string.Empty;
			if (currentCard.quality < (int)qualityUpInfo.QualityLevel)
			{
				string lang = GameMessage.GetLang(qualityUpInfo.QualityLevel.ToString());
				text = GameMessage.GetLang("CARD_AWAKEN_NOT_ENOUGH_QUALITY");
				text = string.Format(text, lang);
				GameMessage.ShowSystemNotice(text, MessageWindowType.FlyUp);
				return;
			}
			if (currentCard.starLevel < qualityUpInfo.StarLevel)
			{
				text = GameMessage.GetLang("CARD_AWAKEN_NOT_ENOUGH_STARLEVEL");
				text = string.Format(text, qualityUpInfo.StarLevel);
				GameMessage.ShowSystemNotice(text, MessageWindowType.FlyUp);
				return;
			}
			int num = 0;
			if (Singleton<ItemMgr>.Instance.itemList.ContainsKey(this.evolutionStoneId))
			{
				ItemInfo itemInfo = Singleton<ItemMgr>.Instance.itemList[this.evolutionStoneId];
				num = itemInfo.count;
			}
			if (num < qualityUpInfo.EvolutionStoneCount)
			{
				text = GameMessage.GetLang("CARD_AWAKEN_NOT_ENOUGH_EVOLUTIONSTONE");
				GameMessage.ShowSystemNotice(text, MessageWindowType.FlyUp);
				return;
			}
			// The trailing true asks the gold check to handle its own failure feedback, so this
			// method just returns without a notice of its own.
			if (!ItemMgr.CheckItemCount(PrizeType.Gold, qualityUpInfo.GoldCount, 0, true))
			{
				return;
			}
			// The request is sent and the card is cloned into lastCard right away, before any
			// reply, so the pre-awaken state is kept after the server updates the live card.
			Singleton<CardListMgr>.Instance.Send_CardAwake(BaseWindowWrapper<CardDetailWindow>.instance.currentCard.sId);
			BaseWindowWrapper<CardDetailWindow>.instance.lastCard = BaseWindowWrapper<CardDetailWindow>.instance.currentCard.Clone();
		}

		/// <summary>
		/// Handles the server's awaken reply. On success it starts the awaken effect and redraws
		/// the tab; every listed failure shows the message with the same key, and an unlisted
		/// result opens a prompt window with the enum name.
		/// </summary>
		public void OnCardAwake(c2g.S_CardAwaken.data _data)
		{
			switch (_data.result)
			{
			case core.ProtoEnum.CardAwakenResult.CARD_AWAKEN_SUCCESS:
				// The effect and refresh run only when the reply is for the card shown now. A
				// reply for another card does nothing in this branch.
				if (_data.sId == BaseWindowWrapper<CardDetailWindow>.instance.currentCard.sId)
				{
					GameObject gameObject = NGUITools.FindCameraForLayer(Layer.NGUILayer).gameObject;
					// The effect controller lives on the NGUI camera and is added the first time
					// it is needed. OnClose stops it there.
					CardAwakeEffectController cardAwakeEffectController = NGUITools.AddMissingComponent<CardAwakeEffectController>(gameObject);
					RefCard cardData = RefCard.GetCardData(BaseWindowWrapper<CardDetailWindow>.instance.currentCard.cardData.ConnectionID);
					cardAwakeEffectController.beforeAwakeCardData = cardData;
					cardAwakeEffectController.afterAwakeCardData = BaseWindowWrapper<CardDetailWindow>.instance.currentCard.cardData;
					cardAwakeEffectController.RestartFSM();
					this.RefreshAwakeInfo();
				}
				break;
			case core.ProtoEnum.CardAwakenResult.CARD_AWAKEN_FAILED:
				GameMessage.ShowMessage("CARD_AWAKEN_FAILED", new object[0]);
				break;
			case core.ProtoEnum.CardAwakenResult.CARD_AWAKEN_NOT_LOGIN:
				GameMessage.ShowMessage("CARD_AWAKEN_NOT_LOGIN", new object[0]);
				break;
			case core.ProtoEnum.CardAwakenResult.CARD_AWAKEN_NOT_ENOUGH_STARLEVEL:
				GameMessage.ShowMessage("CARD_AWAKEN_NOT_ENOUGH_STARLEVEL", new object[0]);
				break;
			case core.ProtoEnum.CardAwakenResult.CARD_AWAKEN_NOT_ENOUGH_GOLD:
				GameMessage.ShowMessage("CARD_AWAKEN_NOT_ENOUGH_GOLD", new object[0]);
				break;
			case core.ProtoEnum.CardAwakenResult.CARD_AWAKEN_NOT_ENOUGH_SPAR:
				GameMessage.ShowMessage("CARD_AWAKEN_NOT_ENOUGH_SPAR", new object[0]);
				break;
			case core.ProtoEnum.CardAwakenResult.CARD_AWAKEN_NOT_ENOUGH_EVOLUTIONSTONE:
				GameMessage.ShowMessage("CARD_AWAKEN_NOT_ENOUGH_EVOLUTIONSTONE", new object[0]);
				break;
			case core.ProtoEnum.CardAwakenResult.CARD_AWAKEN_NOT_ENOUGH_QUALITY:
				GameMessage.ShowMessage("CARD_AWAKEN_NOT_ENOUGH_QUALITY", new object[0]);
				break;
			// Result codes without a case fall through to a generic prompt that shows the raw enum
			// name.
			default:
				BaseWindowWrapper<SystemPromptWindow>.instance.OpenAndShowTooltip(_data.result.ToString(), null, null);
				break;
			}
		}
	}

	/// <summary>
	/// Cost slot for the star-up materials. It shows "owned/needed" with the owned part coloured
	/// and opens card details on click for card-type costs.
	/// </summary>
	public class SpendItemGroup : ItemGroup
	{
		public int showCount;

		public int needCount;

		public void SetSpendGroupValue(PrizeType _type, int _id, int _showCount, int _needCount)
		{
			base.SetGroupValue(_type, _id, _showCount, false);
			// For id 0 only the base group value is set; showCount, needCount, the count label and
			// the click handler stay as they were.
			if (_id == 0)
			{
				return;
			}
			this.showCount = _showCount;
			this.needCount = _needCount;
			// NGUI colour markup: owned equal to or above needed turns green, below turns red.
			// Example: 2 owned, 3 needed shows a red "2" then "/3".
			if (_showCount >= _needCount)
			{
				this.itemNumber.text = string.Format("[00FF00]{0}[-]/{1}", _showCount, _needCount);
			}
			else
			{
				this.itemNumber.text = string.Format("[FF0000]{0}[-]/{1}", _showCount, _needCount);
			}
			base.UseItemTips(UIWidget.Pivot.Top);
			base.SetOnClickCall(new EventDelegate.Callback(this.OpenItemDetail), false);
		}

		/// <summary>
		/// Only card costs open a detail window (the manual-access window for that card's reference
		/// data); item costs do nothing here and rely on the item tips set up above.
		/// </summary>
		private void OpenItemDetail()
		{
			if (this.itemData.ItemType == PrizeType.Card)
			{
				BaseWindowWrapper<CardManualAccessWindow>.instance.OpenTheWindow(RefCard.GetCardData(this.itemData.ItemID));
			}
		}
	}

	/// <summary>
	/// One passive-skill slot on the skill tab. It shows name, icon, level and lock state, and its
	/// click opens that skill in the detail panel.
	/// </summary>
	public class UIToggleSkillGroup : UIGroup
	{
		public UILabelEx skillName;

		public UISprite skillIcon;

		public UILabelEx skillLevel;

		public GameObject skillLock;

		public UILabelEx evolveTip;

		public override void InitGroup(GameObject _parent)
		{
			base.InitGroup(_parent);
			// The slot root doubles as the click target, so an event trigger is added to it if
			// missing and stored as the group's button.
			this.groupButton = _parent.AddMissingComponent<UIEventTrigger>();
			this.skillName = _parent.GetChildControl<UILabelEx>("Lbl_Name");
			this.skillIcon = _parent.GetChildControl<UISprite>("Spt_Skill");
			this.skillLevel = _parent.GetChildControl<UILabelEx>("Lbl_Level");
			this.skillLock = _parent.GetChildControl<Transform>("Spt_Lock").gameObject;
			this.evolveTip = _parent.GetChildControl<UILabelEx>("Lbl_UpdateTip");
		}

		/// <summary>
		/// Fills the slot for a skill in a given state. _index is 1-based, matching the slot number
		/// and the window's viewSkillIndex. A null skill sets sid to 0 and clears the group.
		/// </summary>
		public void SetSkillGroupValue(RefSkillInfo _skill, CardDetailWindow.SkillState _state, int _index, int _skillLv)
		{
			this.sid = ((_skill == null) ? 0 : _skill.SkillId);
			if (_skill == null)
			{
				base.ClearGroup();
				return;
			}
			this.evolveTip.text = string.Empty;
			this.skillName.text = _skill.GetSkillName();
			RefIcon.SetSprite(this.skillIcon, _skill.IconId);
			this.skillLock.SetActive(_state == CardDetailWindow.SkillState.Lock);
			this.skillLevel.text = _skillLv.ToString();
			switch (_state)
			{
			// A locked slot shows no level; in its place comes the quality needed to unlock it.
			case CardDetailWindow.SkillState.Lock:
				this.skillLevel.text = string.Empty;
				this.evolveTip.text = this.GetSkillUnLockDesc(_index);
				// Each state binds a click handler that captures the skill, index and state, so a
				// later click, or EventDelegate.Execute from RefreshSkillInfo, opens the detail
				// panel with these values.
				EventDelegate.Set(this.groupButton.onClick, delegate
				{
					BaseWindowWrapper<CardDetailWindow>.instance.ViewSkillDetail(_skill, _index, _state);
				});
				break;
			case CardDetailWindow.SkillState.CanLevelUp:
				EventDelegate.Set(this.groupButton.onClick, delegate
				{
					BaseWindowWrapper<CardDetailWindow>.instance.ViewSkillDetail(_skill, _index, _state);
				});
				break;
			case CardDetailWindow.SkillState.CanNotLevelUp:
				EventDelegate.Set(this.groupButton.onClick, delegate
				{
					BaseWindowWrapper<CardDetailWindow>.instance.ViewSkillDetail(_skill, _index, _state);
				});
				break;
			case CardDetailWindow.SkillState.AlreadyMaxLevel:
				EventDelegate.Set(this.groupButton.onClick, delegate
				{
					BaseWindowWrapper<CardDetailWindow>.instance.ViewSkillDetail(_skill, _index, _state);
				});
				break;
			}
		}

		/// <summary>
		/// Builds the unlock hint for a locked slot from its 1-based index. Slot 1 asks for Green,
		/// 2 Blue, 3 Purple, 4 Orange, each wrapped in the colour string for quality index+1.
		/// Example: index 2 gives the "QualityUnLock" text with the colour for 3 followed by
		/// "Blue". Any other index returns an empty string.
		/// </summary>
		private string GetSkillUnLockDesc(int index)
		{
			string result = string.Empty;
			switch (index)
			{
			case 1:
				result = string.Format(GameMessage.GetLang("QualityUnLock"), Singleton<GeneralDefine>.Instance.GetQualityColorString(index + 1) + GameMessage.GetLang("Green") + "[-]");
				break;
			case 2:
				result = string.Format(GameMessage.GetLang("QualityUnLock"), Singleton<GeneralDefine>.Instance.GetQualityColorString(index + 1) + GameMessage.GetLang("Blue") + "[-]");
				break;
			case 3:
				result = string.Format(GameMessage.GetLang("QualityUnLock"), Singleton<GeneralDefine>.Instance.GetQualityColorString(index + 1) + GameMessage.GetLang("Purple") + "[-]");
				break;
			case 4:
				result = string.Format(GameMessage.GetLang("QualityUnLock"), Singleton<GeneralDefine>.Instance.GetQualityColorString(index + 1) + GameMessage.GetLang("Orange") + "[-]");
				break;
			}
			return result;
		}
	}

	/// <summary>
	/// Passive-skill slot state. It decides the lock icon and hint in UIToggleSkillGroup and
	/// whether ViewSkillDetail shows the upgrade button.
	/// </summary>
	public enum SkillState
	{
		Lock,
		CanLevelUp,
		CanNotLevelUp,
		AlreadyMaxLevel
	}

	/// <summary>
	/// Element icon on the awaken tab. Pressing it shows a tooltip for the element of the card last
	/// loaded by Refresh.
	/// </summary>
	public class ElementEffect
	{
		private UISprite elementSprite;

		private UIEventTrigger elementTrigger;

		private bool super;

		private RefCard refCard;

		public ElementEffect(GameObject _parent, string _name, bool _super)
		{
			this.elementSprite = _parent.GetChildControl<UISprite>(_name);
			this.elementTrigger = this.elementSprite.gameObject.AddMissingComponent<UIEventTrigger>();
			EventDelegate.Set(this.elementTrigger.onPress, new EventDelegate.Callback(this.PressElementEffect));
			EventDelegate.Set(this.elementTrigger.onRelease, new EventDelegate.Callback(this.ReleaseElementEffect));
			this.super = _super;
			this.Init();
		}

		/// <summary>
		/// Reads refCard, which only Refresh sets, so the tooltip shows the element from the latest
		/// refresh.
		/// </summary>
		private void PressElementEffect()
		{
			if (BaseWindowWrapper<CardDetailWindow>.instance.currentCard != null)
			{
				string text = this.refCard.ElementID.ToString();
				string lang = GameMessage.GetLang(text);
				Singleton<ItemToolTips>.Instance.ShowItemTips(this.elementTrigger.gameObject, UIWidget.Pivot.Top, Singleton<GeneralDefine>.Instance.GetElementIcon(this.refCard.ElementID), lang, string.Empty, Singleton<GeneralDefine>.Instance.GetElementDesc(this.refCard.ElementID));
			}
		}

		private void ReleaseElementEffect()
		{
			Singleton<ItemToolTips>.Instance.HideToolTips();
		}

		private void Init()
		{
			if (this.elementSprite != null)
			{
				this.elementSprite.atlas = null;
				this.elementSprite.spriteName = string.Empty;
			}
		}

		/// <summary>
		/// Loads the element icon either from the current card (super false) or from its linked
		/// card via ConnectionID (super true), and keeps that card for the press tooltip.
		/// </summary>
		public void Refresh()
		{
			if (!this.super)
			{
				this.refCard = BaseWindowWrapper<CardDetailWindow>.instance.currentCard.cardData;
				string elementIcon = Singleton<GeneralDefine>.Instance.GetElementIcon(this.refCard.ElementID);
				RefIcon.SetSprite(this.elementSprite, elementIcon);
			}
			else
			{
				int connectionID = BaseWindowWrapper<CardDetailWindow>.instance.currentCard.cardData.ConnectionID;
				this.refCard = RefCard.GetCardData(connectionID);
				string elementIcon2 = Singleton<GeneralDefine>.Instance.GetElementIcon(this.refCard.ElementID);
				RefIcon.SetSprite(this.elementSprite, elementIcon2);
			}
			if (BaseWindowWrapper<CardDetailWindow>.instance.currentCard == null)
			{
				this.Init();
			}
		}
	}

	/// <summary>
	/// Active-skill icon on the awaken tab, holding either the current card's skill or the linked
	/// card's skill. Pressing it shows a tooltip with the name, rage cost and description.
	/// </summary>
	public class SkillGroup
	{
		private UISprite skillSprite;

		private UIEventTrigger skillTrigger;

		private RefSkillInfo skillInfo;

		private bool awaken;

		public SkillGroup(GameObject _parent, string _name, bool _awaken)
		{
			this.skillSprite = _parent.GetChildControl<UISprite>(_name);
			this.skillTrigger = this.skillSprite.gameObject.AddMissingComponent<UIEventTrigger>();
			EventDelegate.Set(this.skillTrigger.onPress, new EventDelegate.Callback(this.PressSkill));
			EventDelegate.Set(this.skillTrigger.onRelease, new EventDelegate.Callback(this.ReleaseSkill));
			this.awaken = _awaken;
			this.Init();
		}

		public void PressSkill()
		{
			if (this.skillInfo != null)
			{
				Singleton<ItemToolTips>.Instance.ShowItemTips(this.skillTrigger.gameObject, UIWidget.Pivot.Top, this.skillInfo.IconId, this.skillInfo.GetSkillName(), GameMessage.GetLang("RageCost") + ":" + this.skillInfo.RageCost.ToString(), this.skillInfo.GetSkillIntroduce());
			}
		}

		public void ReleaseSkill()
		{
			Singleton<ItemToolTips>.Instance.HideToolTips();
		}

		private void Init()
		{
			if (this.skillSprite != null)
			{
				this.skillSprite.atlas = null;
				this.skillSprite.spriteName = string.Empty;
			}
		}

		/// <summary>
		/// Picks the skill from the current card or, for the awaken side, from the linked card via
		/// ConnectionID. If no skill row is found, the icon is cleared through Init, and pressing
		/// it then shows no tooltip.
		/// </summary>
		public void Refresh()
		{
			if (!this.awaken)
			{
				this.skillInfo = RefSkillInfo.GetRefSkillInfo(BaseWindowWrapper<CardDetailWindow>.instance.currentCard.cardData.ActiveSkillID);
			}
			else
			{
				int connectionID = BaseWindowWrapper<CardDetailWindow>.instance.currentCard.cardData.ConnectionID;
				this.skillInfo = RefSkillInfo.GetRefSkillInfo(RefCard.GetCardData(connectionID).ActiveSkillID);
			}
			if (this.skillInfo != null)
			{
				RefIcon.SetSprite(this.skillSprite, (this.skillInfo != null) ? this.skillInfo.IconId : string.Empty);
			}
			else
			{
				this.Init();
			}
		}
	}

	private const string UpgradeStarCombineEffectName = "UI_UpStar_S";

	private const string UpgradeStarFireEffectName = "UI_UpStar_F";

	private const string UpgradeStarMoveEffectName = "UI_UpStar_M";

	/// <summary>
	/// The selected tab. It is written directly by OpenWindow and through the TogViewType setter by
	/// the tab buttons. OnOpen uses it to tick the matching toggle.
	/// </summary>
	private CardDetailType togViewType = CardDetailType.Hero;

	private UIButton buttonClose;

	private UIButton addCardNum;

	private UILabelEx lblMaxHp;

	private UILabelEx lblAtk;

	private UILabelEx lblDef;

	private UILabelEx lblGrowMaxHp;

	private UILabelEx lblGrowAttack;

	private UILabelEx lblGrowDefense;

	private UILabelEx lblCrit;

	private UILabelEx lblCritResist;

	private UILabelEx lblParry;

	private UILabelEx lblPenetrate;

	private UILabelEx lblHit;

	private UILabelEx lblDodge;

	private UILabelEx lblMaxHp_Add;

	private UILabelEx lblAtk_Add;

	private UILabelEx lblDef_Add;

	private UILabelEx lblGrowMaxHp_Add;

	private UILabelEx lblGrowAttack_Add;

	private UILabelEx lblGrowDefense_Add;

	private UILabelEx lblCrit_Add;

	private UILabelEx lblCritResist_Add;

	private UILabelEx lblParry_Add;

	private UILabelEx lblPenetrate_Add;

	private UILabelEx lblHit_Add;

	private UILabelEx lblDodge_Add;

	private UILabelEx cardIntroduce;

	/// <summary>
	/// Snapshot of the current card taken just before an awaken request, so the pre-awaken values
	/// survive the server update.
	/// </summary>
	public CardInfo lastCard;

	/// <summary>
	/// The card every tab and nested widget reads. It is set by a list click or by OpenWindow; most
	/// refresh paths use it without a null check.
	/// </summary>
	public CardInfo currentCard;

	/// <summary>
	/// The tab buttons in order Hero, Detail, Skill, Awaken. OnOpen indexes this array with the tab
	/// enum value minus one.
	/// </summary>
	private UIButton[] toggleViewList = new UIButton[4];

	private CardDetailWindow.CardAwakeWindow cardAwakeWindow = new CardDetailWindow.CardAwakeWindow();

	private WrapCardListViewer<UICardGroup> cardListView = new WrapCardListViewer<UICardGroup>();

	private UISprite cardSelect;

	private UISprite heroFlag;

	private UISprite skillFlag;

	public bool isFaceBookShare;

	private UILabelEx cardAmount;

	private UIButton atlas;

	private UILabelEx atlasTag;

	private UIButton faceBookShare;

	private TaskUIGroup taskWinProxy;

	private UILabelEx cardName;

	private UISprite sptCardName;

	private UILabelEx cardLevel;

	private UILabelEx cardPower;

	private UIProgressBar cardExp;

	private UILabelEx lblExp;

	private UILabelEx expPercent;

	private UIButtonEx buttonQuality;

	private UIButtonEx buttonUpgrade;

	private UIEventTrigger fateEvent;

	private UILabelEx[] fateName = new UILabelEx[5];

	private RuneEquipGroup[] runeEquipList = new RuneEquipGroup[5];

	private UIPanel runePanel;

	/// <summary>
	/// Star sprites, sized from the global maximum star level. RefreshCardStars shows the first
	/// starLevel of currentStar and the first max-star of maxStar.
	/// </summary>
	private GameObject[] currentStar = new GameObject[Singleton<GeneralDefine>.Instance.MaxCardStarLevel];

	private GameObject[] maxStar = new GameObject[Singleton<GeneralDefine>.Instance.MaxCardStarLevel];

	private CardDetailWindow.SpendItemGroup spendItem = new CardDetailWindow.SpendItemGroup();

	private CardDetailWindow.SpendItemGroup spendCard = new CardDetailWindow.SpendItemGroup();

	/// <summary>
	/// Cards of the same reference id that could be spent on a star-up, sorted and filtered by
	/// RefreshCostCardInfo. ConfirmUpStar sends the first CardExpense entries, so it depends on
	/// that refresh having run for the current card.
	/// </summary>
	private List<CardInfo> spendData;

	private UILabelEx spendGold;

	/// <summary>
	/// Original colour of the star-up gold label, restored when the player can afford the cost.
	/// </summary>
	private Color initColor;

	private UIButton buttonUpStar;

	private UIButton buttonGoAwake;

	private GameObject maxStarTip;

	private GameObject containerStarInfo;

	private List<UIFateGroup> fateList = new List<UIFateGroup>();

	private UITable fateTable;

	private UIPanel fatePanel;

	private UISprite activeIcon;

	private UILabelEx activeName;

	private UILabelEx leaderDesc;

	private UIEventTrigger btnActiveSkill;

	private CardDetailWindow.UIToggleSkillGroup[] skillList = new CardDetailWindow.UIToggleSkillGroup[4];

	private GameObject skillSelect;

	private GameObject skillView;

	private GameObject evolveView;

	private UIButton upgradeSkill;

	private UILabelEx upgradeSpend;

	private UILabelEx skillName;

	private UILabelEx skillLevel;

	private UILabelEx skillIntro;

	private UILabelEx currentDesc;

	private UILabelEx skillPoint;

	/// <summary>
	/// 1-based passive slot shown in the skill detail panel. It is reset to 1 on card clicks and
	/// skill-tab clicks, and RefreshSkillInfo replays that slot's click to refresh the panel.
	/// </summary>
	private int viewSkillIndex = 1;

	private TweenPosition tweenCard;

	private ViewCardGroup viewCardGroup;

	private UIPanel cardViewPanel;

	private UIButton scaleCard;

	private TweenPosition moveTween;

	private TweenScale scaleTween;

	private TweenEuler rotateTween;

	private TweenAlpha shadeTween;

	private UIEventTrigger shadeEvent;

	private TweenPosition tweenFate;

	/// <summary>
	/// A tab refresh runs only on a real change, so a repeat click on the active tab redraws
	/// nothing. The card model is not rebuilt here.
	/// </summary>
	public CardDetailType TogViewType
	{
		set
		{
			if (this.togViewType != value)
			{
				this.togViewType = value;
				this.RefreshWnd_IgnoreModel();
			}
		}
	}

	/// <summary>
	/// Builds the window once. It caches widgets, wires buttons, and sets up the tabs, awaken view
	/// and card list. The init calls must come before the sub-panel registration below, because
	/// fatePanel, runePanel and cardViewPanel are only assigned inside them.
	/// </summary>
	protected override void OnInitUIControlLogic()
	{
		base.OnInitUIControlLogic();
		BaseWindowWrapper<MissionAndAchieveWindow>.instance.SetTaskShare(false);
		this.buttonClose = this.uiPrefab.GetChildControl<UIButton>("Btn_Close");
		this.addCardNum = this.uiPrefab.GetChildControl<UIButton>("Btn_Add");
		this.atlas = this.uiPrefab.GetChildControl<UIButton>("Btn_BattleArray");
		this.atlasTag = this.uiPrefab.GetChildControl<UILabelEx>("Btn_BattleArray/Lbl_Tag");
		this.cardAmount = this.uiPrefab.GetChildControl<UILabelEx>("Lbl_CardAmount");
		// The share button is looked up and shown only when this version flag is on; otherwise
		// faceBookShare stays null and no share handlers exist.
		if (Singleton<VersionMgr>.Instance.enFaceBook)
		{
			this.faceBookShare = this.uiPrefab.GetChildControl<UIButton>("Btn_Share");
			this.faceBookShare.gameObject.SetActive(true);
			// EventDelegate.Set replaces the existing list, so the second handler is appended
			// with EventDelegate.Add and both stay on the share button.
			EventDelegate.Set(this.faceBookShare.onClick, delegate()
			{
				BaseWindowWrapper<MissionAndAchieveWindow>.instance.SetTaskShare(true);
			});
			EventDelegate.Add(this.faceBookShare.onClick, delegate()
			{
				Singleton<ThirdPlatformMgr>.Instance.getSDKConfig("15_7_4");
			});
		}
		EventDelegate.Set(this.buttonClose.onClick, new EventDelegate.Callback(this.OnReturn));
		EventDelegate.Set(this.addCardNum.onClick, new EventDelegate.Callback(Singleton<PlayerInforMgr>.Instance.PopToBuyCardNum));
		EventDelegate.Set(this.atlas.onClick, new EventDelegate.Callback(DefaultOpen.OpenAtlasWindow));
		// The card preview and tweens (InitToggleTab) are set up before the tab contents, and the
		// skill tab must be initialised before OnPreOpen hooks skillPoint's update callback.
		this.InitToggleTab();
		this.InitDetailTab(this.uiPrefab.GetChildControl<Transform>("Container_Detail").gameObject);
		this.InitHeroTab(this.uiPrefab.GetChildControl<Transform>("Container_Hero").gameObject);
		this.InitSkillTab(this.uiPrefab.GetChildControl<Transform>("Container_Skill").gameObject);
		this.cardAwakeWindow.InitAwakeShow(this.uiPrefab);
		// The wrap list recycles group objects as it scrolls. These callbacks move the selection
		// marker as groups leave and enter, and turn a click into a card selection.
		this.cardListView.ItemWrapOutEvent = new WrapCardListViewer<UICardGroup>.CardGroupNotify(this.CardOutListView);
		this.cardListView.ItemWrapEnterEvent = new WrapCardListViewer<UICardGroup>.CardGroupNotify(this.CardEnterListView);
		this.cardListView.ItemClickEvent = new WrapCardListViewer<UICardGroup>.CardGroupNotify(this.ClickCardGroup);
		this.cardListView.Sort = new Comparison<CardInfo>(CardInfo.CompareCard);
		this.cardListView.Predicate = null;
		this.cardListView.Init(this.uiPrefab.GetChildControl<UIPanel>("UISv_CardList/Panel"));
		this.cardSelect = this.uiPrefab.GetChildControl<UISprite>("UISv_CardList/Panel/Spt_Select");
		// Registered after the init calls so none of these panel fields is still unassigned.
		this.subUIPanels.Add(this.cardListView.cardListPanel);
		this.subUIPanels.Add(this.fatePanel);
		this.subUIPanels.Add(this.runePanel);
		this.subUIPanels.Add(this.runePanel);
		this.subUIPanels.Add(this.cardViewPanel);
		this.subUIPanels.Add(this.uiPrefab.GetChildControl<UIPanel>("Mask"));
		this.heroFlag = this.uiPrefab.gameObject.GetChildControl<UISprite>("Tge_Hero/Spt_Flag");
		this.skillFlag = this.uiPrefab.gameObject.GetChildControl<UISprite>("Tge_Skill/Spt_Flag");
		this.toggleViewList[0] = this.uiPrefab.gameObject.GetChildControl<UIButton>("Tge_Hero");
		EventDelegate.Add(this.toggleViewList[0].onClick, delegate()
		{
			this.TogViewType = CardDetailType.Hero;
		});
		this.toggleViewList[1] = this.uiPrefab.gameObject.GetChildControl<UIButton>("Tge_Detail");
		EventDelegate.Add(this.toggleViewList[1].onClick, delegate()
		{
			this.TogViewType = CardDetailType.Detail;
		});
		this.toggleViewList[2] = this.uiPrefab.gameObject.GetChildControl<UIButton>("Tge_Skill");
		EventDelegate.Add(this.toggleViewList[2].onClick, delegate()
		{
			// Opening the skill tab always starts on passive slot 1, which is set before the
			// setter triggers the refresh.
			this.viewSkillIndex = 1;
			this.TogViewType = CardDetailType.Skill;
		});
		this.toggleViewList[3] = this.uiPrefab.gameObject.GetChildControl<UIButton>("Tge_WakeUp");
		EventDelegate.Add(this.toggleViewList[3].onClick, delegate()
		{
			this.TogViewType = CardDetailType.Awaken;
		});
		this.OnCardManualUnlockNew(null);
	}

	/// <summary>
	/// Subscribes to the server replies and window messages this window reacts to while open. Each
	/// registration here is paired with an unregistration in OnPreClose using the same ids and
	/// method, so adding a handler needs both edits.
	/// </summary>
	protected override void OnPreOpen()
	{
		base.OnPreOpen();
		Singleton<ProtolHandler>.Instance.RegisterHandler(3, 2, new ProtolHandler.NetMessageHandler(this.OnGetCardInfoResult), false);
		Singleton<ProtolHandler>.Instance.RegisterHandler(3, 11, new ProtolHandler.NetMessageHandler(this.OnCardExpChange), false);
		Singleton<ProtolHandler>.Instance.RegisterHandler(3, 12, new ProtolHandler.NetMessageHandler(this.OnCardLevelChange), false);
		Singleton<ProtolHandler>.Instance.RegisterHandler(3, 18, new ProtolHandler.NetMessageHandler(this.OnStarLevelUp), false);
		Singleton<ProtolHandler>.Instance.RegisterHandler(3, 19, new ProtolHandler.NetMessageHandler(this.OnUpgradLeaderSkill), false);
		Singleton<ProtolHandler>.Instance.RegisterHandler(3, 20, new ProtolHandler.NetMessageHandler(this.OnUpgradePassiveSkill), false);
		Singleton<ProtolHandler>.Instance.RegisterHandler(3, 22, new ProtolHandler.NetMessageHandler(this.OnCardAwake), false);
		Singleton<ProtolHandler>.Instance.RegisterHandler(3, 3, new ProtolHandler.NetMessageHandler(this.OnDeleteCard), false);
		Singleton<ProtolHandler>.Instance.RegisterHandler(8, 99, new ProtolHandler.NetMessageHandler(this.OnPutonRune), false);
		Singleton<ProtolHandler>.Instance.RegisterHandler(8, 100, new ProtolHandler.NetMessageHandler(this.OnCardQualityUpWithRune), false);
		Singleton<ProtolHandler>.Instance.RegisterHandler(8, 104, new ProtolHandler.NetMessageHandler(this.OnUpdateCardRuneList), false);
		Singleton<ProtolHandler>.Instance.RegisterHandler(2, 16, new ProtolHandler.NetMessageHandler(this.OnPlayerSkillPointChange), false);
		Singleton<ProtolHandler>.Instance.RegisterHandler(4, 18, new ProtolHandler.NetMessageHandler(this.OnQuerySpecialMoneyRefreshInfo), false);
		Singleton<ProtolHandler>.Instance.RegisterHandler(2, 3, new ProtolHandler.NetMessageHandler(this.OnCurrencyChange), false);
		Singleton<ProtolHandler>.Instance.RegisterHandler(11, 6, new ProtolHandler.NetMessageHandler(this.OnBuyGridLimit), false);
		WinMsg.RegisterMsg(WinMsgType.UpdateUniformItem, new BroadcastCallBack(this.OnUpdateItemCout));
		WinMsg.RegisterMsg(WinMsgType.GuideEnd, new BroadcastCallBack(this.OnGuideUpgradeSkill));
		// The skill-point label's update callback re-runs RefreshSkillPointTip, so the recovery
		// countdown text stays current while the label updates.
		EventDelegate.Add(this.skillPoint.UpdateCallBack, new EventDelegate.Callback(this.RefreshSkillPointTip));
		EventDelegate.Add(Launch.OnClickReturn, new EventDelegate.Callback(this.OnReturn));
	}

	/// <summary>
	/// Ticks the toggle for the stored tab, reloads the card list, then clicks the current card so
	/// the full refresh, model included, runs for it. OnCardAwake calls this again after an awaken
	/// reply.
	/// </summary>
	protected override void OnOpen()
	{
		base.OnOpen();
		// Tab enum values map to array slots by subtracting one, so Hero must equal 1 to select
		// slot 0. A value of 0 would index -1 and throw.
		this.toggleViewList[(int)this.togViewType - 1].GetComponent<UIToggle>().value = true;
		this.cardListView.RefreshListView();
		this.cardListView.ClickItem(this.currentCard);
	}

	/// <summary>
	/// Undoes every subscription made in OnPreOpen and then clears the card preview so no model
	/// stays loaded after close.
	/// </summary>
	protected override void OnPreClose()
	{
		base.OnPreClose();
		Singleton<ProtolHandler>.Instance.UnregisterHandler(3, 2, new ProtolHandler.NetMessageHandler(this.OnGetCardInfoResult));
		Singleton<ProtolHandler>.Instance.UnregisterHandler(3, 11, new ProtolHandler.NetMessageHandler(this.OnCardExpChange));
		Singleton<ProtolHandler>.Instance.UnregisterHandler(3, 12, new ProtolHandler.NetMessageHandler(this.OnCardLevelChange));
		Singleton<ProtolHandler>.Instance.UnregisterHandler(3, 18, new ProtolHandler.NetMessageHandler(this.OnStarLevelUp));
		Singleton<ProtolHandler>.Instance.UnregisterHandler(3, 19, new ProtolHandler.NetMessageHandler(this.OnUpgradLeaderSkill));
		Singleton<ProtolHandler>.Instance.UnregisterHandler(3, 20, new ProtolHandler.NetMessageHandler(this.OnUpgradePassiveSkill));
		Singleton<ProtolHandler>.Instance.UnregisterHandler(3, 22, new ProtolHandler.NetMessageHandler(this.OnCardAwake));
		Singleton<ProtolHandler>.Instance.UnregisterHandler(3, 3, new ProtolHandler.NetMessageHandler(this.OnDeleteCard));
		Singleton<ProtolHandler>.Instance.UnregisterHandler(8, 99, new ProtolHandler.NetMessageHandler(this.OnPutonRune));
		Singleton<ProtolHandler>.Instance.UnregisterHandler(8, 100, new ProtolHandler.NetMessageHandler(this.OnCardQualityUpWithRune));
		Singleton<ProtolHandler>.Instance.UnregisterHandler(8, 104, new ProtolHandler.NetMessageHandler(this.OnUpdateCardRuneList));
		Singleton<ProtolHandler>.Instance.UnregisterHandler(2, 16, new ProtolHandler.NetMessageHandler(this.OnPlayerSkillPointChange));
		Singleton<ProtolHandler>.Instance.UnregisterHandler(4, 18, new ProtolHandler.NetMessageHandler(this.OnQuerySpecialMoneyRefreshInfo));
		Singleton<ProtolHandler>.Instance.UnregisterHandler(2, 3, new ProtolHandler.NetMessageHandler(this.OnCurrencyChange));
		Singleton<ProtolHandler>.Instance.UnregisterHandler(11, 6, new ProtolHandler.NetMessageHandler(this.OnBuyGridLimit));
		WinMsg.UnregisterMsg(WinMsgType.UpdateUniformItem, new BroadcastCallBack(this.OnUpdateItemCout));
		WinMsg.UnregisterMsg(WinMsgType.GuideEnd, new BroadcastCallBack(this.OnGuideUpgradeSkill));
		EventDelegate.Remove(this.skillPoint.UpdateCallBack, new EventDelegate.Callback(this.RefreshSkillPointTip));
		EventDelegate.Remove(Launch.OnClickReturn, new EventDelegate.Callback(this.OnReturn));
		this.ClearCardView();
	}

	protected override void OnClose()
	{
		base.OnClose();
		this.cardAwakeWindow.OnClose();
	}

	private void InitDetailTab(GameObject _parent)
	{
		this.lblMaxHp = _parent.GetChildControl<UILabelEx>("Container_Attribute/Lbl_LiveValue");
		this.lblAtk = _parent.GetChildControl<UILabelEx>("Container_Attribute/Lbl_ATKValue");
		this.lblDef = _parent.GetChildControl<UILabelEx>("Container_Attribute/Lbl_DefValue");
		this.lblGrowMaxHp = _parent.GetChildControl<UILabelEx>("Container_Attribute/Lbl_LiveUpdateValue");
		this.lblGrowAttack = _parent.GetChildControl<UILabelEx>("Container_Attribute/Lbl_ATKUpdateValue");
		this.lblGrowDefense = _parent.GetChildControl<UILabelEx>("Container_Attribute/Lbl_DefUpdateValue");
		this.lblCrit = _parent.GetChildControl<UILabelEx>("Container_Attribute/Lbl_CritValue");
		this.lblCritResist = _parent.GetChildControl<UILabelEx>("Container_Attribute/Lbl_TenacityValue");
		this.lblParry = _parent.GetChildControl<UILabelEx>("Container_Attribute/Lbl_ParryValue");
		this.lblPenetrate = _parent.GetChildControl<UILabelEx>("Container_Attribute/Lbl_PenetrateValue");
		this.lblHit = _parent.GetChildControl<UILabelEx>("Container_Attribute/Lbl_HitValue");
		this.lblDodge = _parent.GetChildControl<UILabelEx>("Container_Attribute/Lbl_DodgeValue");
		this.lblMaxHp_Add = _parent.GetChildControl<UILabelEx>("Container_Attribute/Lbl_LiveValueAdd");
		this.lblAtk_Add = _parent.GetChildControl<UILabelEx>("Container_Attribute/Lbl_ATKValueAdd");
		this.lblDef_Add = _parent.GetChildControl<UILabelEx>("Container_Attribute/Lbl_DefValueAdd");
		this.lblGrowMaxHp_Add = _parent.GetChildControl<UILabelEx>("Container_Attribute/Lbl_LiveUpdateValueAdd");
		this.lblGrowAttack_Add = _parent.GetChildControl<UILabelEx>("Container_Attribute/Lbl_ATKUpdateValueAdd");
		this.lblGrowDefense_Add = _parent.GetChildControl<UILabelEx>("Container_Attribute/Lbl_DefUpdateValueAdd");
		// The bonus labels of the three growth values are hidden at init, and
		// RefreshCardAttributes never writes them.
		this.lblGrowMaxHp_Add.SetActive(false);
		this.lblGrowAttack_Add.SetActive(false);
		this.lblGrowDefense_Add.SetActive(false);
		this.lblCrit_Add = _parent.GetChildControl<UILabelEx>("Container_Attribute/Lbl_CritValueAdd");
		this.lblCritResist_Add = _parent.GetChildControl<UILabelEx>("Container_Attribute/Lbl_TenacityValueAdd");
		this.lblParry_Add = _parent.GetChildControl<UILabelEx>("Container_Attribute/Lbl_ParryValueAdd");
		this.lblPenetrate_Add = _parent.GetChildControl<UILabelEx>("Container_Attribute/Lbl_PenetrateValueAdd");
		this.lblHit_Add = _parent.GetChildControl<UILabelEx>("Container_Attribute/Lbl_HitValueAdd");
		this.lblDodge_Add = _parent.GetChildControl<UILabelEx>("Container_Attribute/Lbl_DodgeValueAdd");
		this.cardIntroduce = _parent.GetChildControl<UILabelEx>("Container_Instruction/Lbl_InstructionInfo");
	}

	/// <summary>
	/// When the group that holds the current card scrolls out and is recycled, the selection marker
	/// is hidden so it does not follow the group onto another card.
	/// </summary>
	private void CardOutListView(UICardGroup _group, CardInfo _card, int _index)
	{
		if (_card == this.currentCard)
		{
			this.cardSelect.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// When a recycled group enters view, the selection marker moves onto it if it shows the
	/// current card. If the group shows another card but still parents the marker, the marker is
	/// hidden. The red tag is recomputed for every entering card.
	/// </summary>
	private void CardEnterListView(UICardGroup _group, CardInfo _card, int _index)
	{
		if (_card == this.currentCard)
		{
			this.cardSelect.transform.parent = _group.parent.transform;
			this.cardSelect.transform.localPosition = Vector3.zero;
			this.cardSelect.gameObject.SetActive(true);
		}
		else if (this.cardSelect.transform.parent == _group.parent.transform)
		{
			this.cardSelect.gameObject.SetActive(false);
		}
		// The red tag needs both an available upgrade (quality-up, rune to equip or star-up) and
		// membership in the normal team. A card that could star up but sits outside that team
		// shows no tag.
		bool show = (_card.IsCanQualityUp(false) || _card.IsCanEquipRune() || _card.IsCanStarUp(false)) && Singleton<CardTeamMgr>.Instance.normalTeam.IsExistTeamBySid(_card.sId);
		_group.ShowRedTag(show);
	}

	/// <summary>
	/// Selects a clicked card, resets the skill slot to 1 and fully refreshes. The marker is placed
	/// only when the index lies inside the visible range [FirstItemIndex, LastItemIndex), so a
	/// selection made for an off-screen entry leaves it hidden.
	/// </summary>
	private void ClickCardGroup(UICardGroup _group, CardInfo _card, int _index)
	{
		this.viewSkillIndex = 1;
		this.currentCard = _card;
		if (_index >= this.cardListView.wrapGrid.FirstItemIndex && _index < this.cardListView.wrapGrid.LastItemIndex)
		{
			this.cardSelect.gameObject.SetActive(true);
			this.cardSelect.transform.parent = _group.parent.transform;
			this.cardSelect.transform.localPosition = Vector3.zero;
		}
		else
		{
			this.cardSelect.gameObject.SetActive(false);
		}
		this.RefreshWnd();
	}

	/// <summary>
	/// Full refresh: rebuild the preview model, slide the card panel in with animation, then
	/// refresh the flags and the active tab.
	/// </summary>
	private void RefreshWnd()
	{
		this.RefreshViewCard();
		this.ToggleCardView(true);
		this.RefreshWnd_IgnoreModel();
	}

	/// <summary>
	/// The hero-tab flag uses the same three upgrade checks as the list's red tag but no team
	/// condition. The card-count label is refreshed at the same time.
	/// </summary>
	private void RefreshHeroFlag()
	{
		bool active = this.currentCard.IsCanQualityUp(false) || this.currentCard.IsCanEquipRune() || this.currentCard.IsCanStarUp(false);
		this.heroFlag.gameObject.SetActive(active);
		this.cardAmount.text = Singleton<CardListMgr>.Instance.CardCountView();
	}

	/// <summary>
	/// The skill-tab flag needs all three: the card is in the normal team, the player can pay
	/// UpgradeSkillSPCost in skill points, and SkillCanUpIndex is not -1. Example: enough points
	/// and team membership but no upgradable skill (-1) leaves the flag hidden.
	/// </summary>
	private void RefreshSkillFlag()
	{
		bool flag = Singleton<CardTeamMgr>.Instance.normalTeam.IsExistTeamBySid(this.currentCard.sId);
		flag &= Singleton<PlayerInforMgr>.Instance.CheckCurrency(PrizeType.SkillPoint, Singleton<GeneralDefine>.Instance.UpgradeSkillSPCost, false);
		int num = this.currentCard.SkillCanUpIndex();
		flag &= (num != -1);
		this.skillFlag.gameObject.SetActive(flag);
	}

	/// <summary>
	/// Refreshes everything except the preview model. Guide-circle effects are stopped first, so
	/// the tab refresh below restarts only the ones that still apply. The flags and skill guide are
	/// checked before the active tab is redrawn.
	/// </summary>
	private void RefreshWnd_IgnoreModel()
	{
		UIWidgetEffect.StopEffect(this.buttonUpStar.gameObject);
		UIWidgetEffect.StopEffect(this.buttonQuality.gameObject);
		for (int i = 0; i < this.runeEquipList.Length; i++)
		{
			UIWidgetEffect.StopEffect(this.runeEquipList[i].tgeBall.gameObject);
		}
		UIWidgetEffect.StopEffect(this.buttonUpStar.gameObject);
		this.RefreshHeroFlag();
		this.RefreshSkillFlag();
		this.CheckGuideSkill();
		switch (this.togViewType)
		{
		case CardDetailType.Hero:
			this.RefreshHeroTab();
			break;
		case CardDetailType.Detail:
			this.RefreshCardAttributes();
			break;
		case CardDetailType.Skill:
			this.RefreshSkillInfo();
			break;
		case CardDetailType.Awaken:
			this.cardAwakeWindow.RefreshAwakeInfo();
			break;
		}
	}

	private void RefreshCardAttributes()
	{
		this.lblMaxHp.text = this.currentCard.GetBasicHp().ToString("F0");
		this.lblAtk.text = this.currentCard.GetBasicAtk().ToString("F0");
		this.lblDef.text = this.currentCard.GetBasicDef().ToString("F0");
		// With the version flag on, raw growth values are shown. Otherwise each is divided by its
		// base over 100, so a growth HP of 30 with CardHpBase 200 becomes 30 / 2 = "15.00".
		if (Singleton<VersionMgr>.Instance.viewGrowthValue)
		{
			this.lblGrowMaxHp.text = this.currentCard.GetGrowthHp().ToString("F0");
			this.lblGrowAttack.text = this.currentCard.GetGrowthAtk().ToString("F0");
			this.lblGrowDefense.text = this.currentCard.GetGrowthDef().ToString("F0");
		}
		else
		{
			this.lblGrowMaxHp.text = string.Format("{0:F2}", this.currentCard.GetGrowthHp() / (Singleton<GeneralDefine>.Instance.CardHpBase / 100f));
			this.lblGrowAttack.text = string.Format("{0:F2}", this.currentCard.GetGrowthAtk() / (Singleton<GeneralDefine>.Instance.CardAtkBase / 100f));
			this.lblGrowDefense.text = string.Format("{0:F2}", this.currentCard.GetGrowthDef() / (Singleton<GeneralDefine>.Instance.CardDefBase / 100f));
		}
		// Secondary stats are the stored total divided by 100 and multiplied by the card level.
		// Example: total crit 250 at level 40 gives 2.5 × 40 = "100".
		this.lblCrit.text = (this.currentCard.GetTotalCrit(TeamType.Normal) / 100f * (float)this.currentCard.level).ToString("F0");
		this.lblCritResist.text = (this.currentCard.GetTotalTenacity(TeamType.Normal) / 100f * (float)this.currentCard.level).ToString("F0");
		this.lblDodge.text = (this.currentCard.GetTotalDodge(TeamType.Normal) / 100f * (float)this.currentCard.level).ToString("F0");
		this.lblHit.text = (this.currentCard.GetTotalHit(TeamType.Normal) / 100f * (float)this.currentCard.level).ToString("F0");
		this.lblParry.text = (this.currentCard.GetTotalParry(TeamType.Normal) / 100f * (float)this.currentCard.level).ToString("F0");
		this.lblPenetrate.text = (this.currentCard.GetTotalPenetrate(TeamType.Normal) / 100f * (float)this.currentCard.level).ToString("F0");
		// One variable is reused for each bonus in turn. A bonus is shown as "+N" only when
		// positive; zero or negative empties the label.
		float additionHp = this.currentCard.GetAdditionHp(TeamType.Normal);
		this.lblMaxHp_Add.text = ((additionHp > 0f) ? string.Format("+{0:F0}", additionHp) : string.Empty);
		additionHp = this.currentCard.GetAdditionAtk(TeamType.Normal);
		this.lblAtk_Add.text = ((additionHp > 0f) ? string.Format("+{0:F0}", additionHp) : string.Empty);
		additionHp = this.currentCard.GetAdditionDef(TeamType.Normal);
		this.lblDef_Add.text = ((additionHp > 0f) ? string.Format("+{0:F0}", additionHp) : string.Empty);
		additionHp = this.currentCard.GetAdditionCritLevel(TeamType.Normal);
		this.lblCrit_Add.text = ((additionHp > 0f) ? string.Format("+{0:F0}", additionHp) : string.Empty);
		additionHp = this.currentCard.GetAdditionTenacityLevel(TeamType.Normal);
		this.lblCritResist_Add.text = ((additionHp > 0f) ? string.Format("+{0:F0}", additionHp) : string.Empty);
		additionHp = this.currentCard.GetAdditionHitLevel(TeamType.Normal);
		this.lblHit_Add.text = ((additionHp > 0f) ? string.Format("+{0:F0}", additionHp) : string.Empty);
		additionHp = this.currentCard.GetAdditionDodgeLevel(TeamType.Normal);
		this.lblDodge_Add.text = ((additionHp > 0f) ? string.Format("+{0:F0}", additionHp) : string.Empty);
		additionHp = this.currentCard.GetAdditionParryLevel(TeamType.Normal);
		this.lblParry_Add.text = ((additionHp > 0f) ? string.Format("+{0:F0}", additionHp) : string.Empty);
		additionHp = this.currentCard.GetAdditionPenetrateLevel(TeamType.Normal);
		this.lblPenetrate_Add.text = ((additionHp > 0f) ? string.Format("+{0:F0}", additionHp) : string.Empty);
		this.cardIntroduce.text = this.currentCard.cardData.GetDescription();
		this.RefreshFateInfo();
	}

	/// <summary>
	/// Called once at init. The count is fixed at zero, so the atlas tag is emptied and hidden.
	/// </summary>
	private void OnCardManualUnlockNew(object[] _objs)
	{
		int num = 0;
		this.atlasTag.text = string.Empty;
		this.atlasTag.SetActive(0 < num);
	}

	/// <summary>
	/// Entry point for other windows. A null card falls back to the first recorded card of the
	/// normal team. The tab field is written directly, not through the setter, because OnOpen will
	/// tick the toggle and refresh.
	/// </summary>
	public void OpenWindow(CardInfo _card, CardDetailType _type)
	{
		if (_card == null)
		{
			this.currentCard = Singleton<CardTeamMgr>.Instance.normalTeam.recordBattle[0];
		}
		else
		{
			this.currentCard = _card;
		}
		// The card panel is snapped into place without animation before the window opens.
		this.togViewType = _type;
		this.ToggleCardView(false);
		WindowManager.Instance.OpenAndRecordAllOpen<CardDetailWindow>(new BaseWindow[]
		{
			this
		});
	}

	/// <summary>
	/// Card data pushed by the server only redraws the skill tab, and only when it concerns the
	/// displayed card.
	/// </summary>
	private void OnGetCardInfoResult(RenreVio.NetworkPacket _msg)
	{
		c2g.S_CardInfo.data packetData = _msg.GetPacketData<c2g.S_CardInfo.data>();
		if (this.currentCard.sId == packetData.card.sId)
		{
			this.RefreshSkillInfo();
		}
	}

	private void OnCardExpChange(RenreVio.NetworkPacket _msg)
	{
		c2g.S_CardExpChange.data packetData = _msg.GetPacketData<c2g.S_CardExpChange.data>();
		if (this.currentCard.sId == packetData.sId)
		{
			this.RefreshWnd_IgnoreModel();
		}
	}

	private void OnCardLevelChange(RenreVio.NetworkPacket _msg)
	{
		c2g.S_CardLevelChange.data packetData = _msg.GetPacketData<c2g.S_CardLevelChange.data>();
		if (this.currentCard.sId == packetData.sId)
		{
			this.RefreshWnd_IgnoreModel();
		}
	}

	/// <summary>
	/// Unpacks the star-up reply. On success for the displayed card it finishes the star-up guide
	/// group and starts the effect chain in the data overload; failures and other cards' replies do
	/// nothing here.
	/// </summary>
	private void OnStarLevelUp(RenreVio.NetworkPacket _msg)
	{
		c2g.S_CardStarLevelUp.data packetData = _msg.GetPacketData<c2g.S_CardStarLevelUp.data>();
		core.ProtoEnum.StarLevelUpResult result = packetData.result;
		if (result != core.ProtoEnum.StarLevelUpResult.STAR_LEVEL_UP_SUCCESS)
		{
		}
		else
		{
			if (this.currentCard.sId == packetData.sId)
			{
				Singleton<GameGuideMgr>.Instance.FinishGuideGroup(0x33, true);
				this.OnStarLevelUp(packetData);
			}
		}
	}

	/// <summary>
	/// A successful rune equip redraws the card info block without checking which card was changed.
	/// </summary>
	private void OnPutonRune(RenreVio.NetworkPacket _msg)
	{
		c2g.S_PutonRune.data packetData = _msg.GetPacketData<c2g.S_PutonRune.data>();
		if (packetData.success)
		{
			this.RefreshCardInfo();
		}
	}

	private void OnCardQualityUpWithRune(RenreVio.NetworkPacket _msg)
	{
		c2g.S_CardQualityUpWithRune.data packetData = _msg.GetPacketData<c2g.S_CardQualityUpWithRune.data>();
		if (this.currentCard.sId == packetData.sId)
		{
			this.OnCardQualityLevelUp(packetData);
		}
	}

	/// <summary>
	/// Passes the reply to the awaken tab, then re-runs OnOpen for every result, so the list and
	/// the current card are reloaded even after a failure.
	/// </summary>
	private void OnCardAwake(RenreVio.NetworkPacket _msg)
	{
		c2g.S_CardAwaken.data packetData = _msg.GetPacketData<c2g.S_CardAwaken.data>();
		this.cardAwakeWindow.OnCardAwake(packetData);
		this.OnOpen();
	}

	private void OnDeleteCard(RenreVio.NetworkPacket _msg)
	{
		this.cardListView.RefreshListView();
	}

	private void OnUpdateCardRuneList(RenreVio.NetworkPacket _msg)
	{
		this.RefreshRuneInfo();
	}

	private void OnPlayerSkillPointChange(RenreVio.NetworkPacket _msg)
	{
		this.RefreshSkillPointTip();
	}

	private void OnQuerySpecialMoneyRefreshInfo(RenreVio.NetworkPacket _msg)
	{
		this.RefreshSkillPointTip();
	}

	private void OnCurrencyChange(RenreVio.NetworkPacket _packet)
	{
		this.RefreshUpgradeSpendTextColor();
	}

	private void OnBuyGridLimit(RenreVio.NetworkPacket _packet)
	{
		this.cardAmount.text = Singleton<CardListMgr>.Instance.CardCountView();
	}

	/// <summary>
	/// After an item-count change the window is refreshed, then each visible list entry in
	/// [FirstItemIndex, LastItemIndex) is redrawn so its counts and red tag match the new
	/// inventory.
	/// </summary>
	private void OnUpdateItemCout(object[] _objs)
	{
		this.RefreshWnd_IgnoreModel();
		for (int i = this.cardListView.wrapGrid.FirstItemIndex; i < this.cardListView.wrapGrid.LastItemIndex; i++)
		{
			this.cardListView.RefreshCardView(this.cardListView.wrapData[i]);
		}
	}

	private void OnUpgradLeaderSkill(RenreVio.NetworkPacket _msg)
	{
		c2g.S_UpgradeCardLeaderSkillLvl.data packetData = _msg.GetPacketData<c2g.S_UpgradeCardLeaderSkillLvl.data>();
		if (packetData.sId == this.currentCard.sId)
		{
			this.RefreshSkillInfo();
		}
	}

	/// <summary>
	/// Unpacks the passive-skill upgrade reply and forwards it to the overload without checking the
	/// card id.
	/// </summary>
	private void OnUpgradePassiveSkill(RenreVio.NetworkPacket _msg)
	{
		c2g.S_UpgradeCardPassiveSkillLvl.data packetData = _msg.GetPacketData<c2g.S_UpgradeCardPassiveSkillLvl.data>();
		this.OnUpgradePassiveSkill(packetData);
	}

	protected void InitHeroTab(GameObject _parent)
	{
		this.cardName = _parent.GetChildControl<UILabelEx>("Lbl_CardName");
		this.sptCardName = _parent.GetChildControl<UISprite>("Lbl_CardName/Spt_Quality");
		this.cardLevel = _parent.GetChildControl<UILabelEx>("Lbl_CardLevel");
		this.cardPower = _parent.GetChildControl<UILabelEx>("Lbl_CardPower");
		this.cardExp = _parent.GetChildControl<UIProgressBar>("UIPrg_Exp");
		this.lblExp = _parent.GetChildControl<UILabelEx>("Lbl_CardExp");
		this.expPercent = _parent.GetChildControl<UILabelEx>("UIPrg_Exp/Lbl_Content");
		this.buttonQuality = _parent.GetChildControl<UIButtonEx>("Btn_QualityUp");
		EventDelegate.Set(this.buttonQuality.onClick, new EventDelegate.Callback(this.GotoQualityUp));
		this.buttonUpgrade = _parent.GetChildControl<UIButtonEx>("Btn_LevelUp");
		EventDelegate.Set(this.buttonUpgrade.onClick, new EventDelegate.Callback(this.GotoUpgrade));
		// Fate labels are found by 1-based names Lbl_Fate1..Lbl_Fate5, matching the five-element
		// array.
		for (int i = 0; i < this.fateName.Length; i++)
		{
			this.fateName[i] = _parent.GetChildControl<UILabelEx>(string.Format("Container_Fate/Lbl_Fate{0}", i + 1));
		}
		this.fateList.Clear();
		this.fateTable = this.uiPrefab.GetChildControl<UITable>("Container_Fate/UISv_Fate/Panel/UIGrid");
		this.fatePanel = this.uiPrefab.GetChildControl<UIPanel>("Container_Fate/UISv_Fate/Panel");
		// Rune slot groups are created only if missing, so a repeated init reuses them. Their
		// prefab names are 1-based (Rune1..Rune5).
		for (int j = 0; j < this.runeEquipList.Length; j++)
		{
			if (this.runeEquipList[j] == null)
			{
				this.runeEquipList[j] = new RuneEquipGroup();
			}
			this.runeEquipList[j].InitGroup(_parent.GetChildControl<Transform>(string.Format("Container_Rune/Rune{0}", j + 1)).gameObject);
		}
		this.runePanel = _parent.GetChildControl<UIPanel>("Container_Rune");
		for (int k = 0; k < this.currentStar.Length; k++)
		{
			string path = string.Format("Container_Evolve/StarList/Grid/Spt_Star{0}", k + 1);
			this.currentStar[k] = _parent.GetChildControl<Transform>(path).gameObject;
			path = string.Format("Container_Evolve/StarList/Grid_StarBg/Spt_Star{0}", k + 1);
			this.maxStar[k] = _parent.GetChildControl<Transform>(path).gameObject;
		}
		this.spendItem.InitGroup(_parent.GetChildControl<Transform>("Container_Evolve/Spt_MaterialOne").gameObject);
		this.spendCard.InitGroup(_parent.GetChildControl<Transform>("Container_Evolve/Spt_MaterialTwo").gameObject);
		this.spendGold = _parent.GetChildControl<UILabelEx>("Container_Evolve/Lbl_SpendGold");
		this.initColor = this.spendGold.color;
		this.buttonUpStar = _parent.GetChildControl<UIButton>("Btn_Upgrade");
		EventDelegate.Set(this.buttonUpStar.onClick, new EventDelegate.Callback(this.ConfirmUpStar));
		this.buttonGoAwake = _parent.GetChildControl<UIButton>("Btn_GoAwake");
		// Sends an OnClick message to the awaken tab button, so its toggle and its handler run as
		// if the player had tapped it.
		EventDelegate.Set(this.buttonGoAwake.onClick, delegate()
		{
			this.toggleViewList[3].gameObject.SendMessage("OnClick");
		});
		this.maxStarTip = _parent.GetChildControl<Transform>("Lbl_MaxStar").gameObject;
		this.containerStarInfo = _parent.GetChildControl<Transform>("Container_Evolve").gameObject;
	}

	protected void GotoUpgrade()
	{
		BaseWindowWrapper<UpgradeWindow>.instance.OpenUpgradeWindow(this.currentCard.sId);
	}

	/// <summary>
	/// IsCanQualityUp(true) gates the request; the true argument is the same one passed where the
	/// call should give feedback. The result arrives in OnCardQualityUpWithRune.
	/// </summary>
	protected void GotoQualityUp()
	{
		if (this.currentCard.IsCanQualityUp(true))
		{
			Singleton<ItemMgr>.Instance.Send_CardQualityUpWithRune(this.currentCard.sId);
		}
	}

	/// <summary>
	/// The hero tab is the fate list, the star-up block, the rune slots and the name/level/exp
	/// block, refreshed in that order.
	/// </summary>
	protected void RefreshHeroTab()
	{
		this.RefreshFateInfo();
		this.RefreshUpgradeStarInfo();
		this.RefreshRuneInfo();
		this.RefreshCardInfo();
	}

	/// <summary>
	/// Name text is the quality colour, then the card name, then the quality suffix. Awakened cards
	/// show the fixed awaken icon in place of the quality icon.
	/// </summary>
	private void RefreshName()
	{
		this.cardName.text = Singleton<GeneralDefine>.Instance.GetCardQualityColor(this.currentCard.quality) + this.currentCard.cardData.GetName() + Singleton<GeneralDefine>.Instance.GetCardQualityName(this.currentCard.quality);
		RefIcon.SetSprite(this.sptCardName, this.currentCard.cardData.IsAwaken ? "FightAwakeIcon" : Singleton<GeneralDefine>.Instance.GetCardQualityIcon(this.currentCard.quality));
	}

	protected void RefreshCardInfo()
	{
		this.RefreshName();
		this.cardLevel.text = this.currentCard.level.ToString();
		this.cardPower.text = this.currentCard.GetCardPower(TeamType.Normal).ToString();
		// Progress is current exp over the exp needed at this level. Example: 150 of 600 gives bar
		// value 0.25, "150/600", and P0 text of about 25%.
		float num = (float)this.currentCard.exp / (float)RefCardExp.GetUpgradeExp(this.currentCard.level);
		this.cardExp.value = num;
		this.lblExp.text = string.Concat(new object[]
		{
			this.currentCard.exp,
			"/",
			RefCardExp.GetUpgradeExp(this.currentCard.level)
		});
		this.expPercent.text = string.Format("{0:P0}", num);
	}

	/// <summary>
	/// Shows one fate per entry in the card's FateID list, coloured open or closed. Extra name
	/// labels are emptied, and extra pooled fate groups get null. Example: 3 fates leave labels 4
	/// and 5 empty. More than five fates would overrun fateName.
	/// </summary>
	protected void RefreshFateInfo()
	{
		List<EquipInfo> heroEquip = Singleton<ItemMgr>.Instance.GetHeroEquip(this.currentCard.sId);
		int count = this.currentCard.cardData.FateID.Count;
		for (int i = 0; i < count; i++)
		{
			CardTeamData team = Singleton<CardTeamMgr>.Instance.GetTeam(TeamType.Normal);
			FateData fateData = new FateData(this.currentCard.cardData.FateID[i], this.currentCard.sId, heroEquip, team);
			string text = (!fateData.fateOpen) ? Singleton<GeneralDefine>.Instance.FateCloseColor : Singleton<GeneralDefine>.Instance.FateOpenColor;
			this.fateName[i].text = fateData.fateName.FormatColorString(text);
			// Fate rows are pooled: a row is instantiated from the prefab only when the pool is
			// smaller than the fate count, and later refreshes reuse it.
			if (i >= this.fateList.Count)
			{
				UIFateGroup uifateGroup = new UIFateGroup();
				uifateGroup.InitGroup(NGUITools.AddChild(this.fateTable.gameObject, Singleton<LocalAssetMgr>.Instance.Load_UIAsset<GameObject>("FateTemp.prefab")));
				this.fateList.Add(uifateGroup);
			}
			this.fateList[i].SetGroupValue(fateData);
		}
		for (int j = count; j < this.fateName.Length; j++)
		{
			this.fateName[j].text = string.Empty;
		}
		// Pooled rows beyond the current card's fate count are given null instead of being
		// destroyed, so a later card with more fates can reuse them.
		for (int k = count; k < this.fateList.Count; k++)
		{
			this.fateList[k].SetGroupValue(null);
		}
		this.fateTable.repositionNow = true;
	}

	/// <summary>
	/// StarLevel[1] is used as the card's maximum star. Below it, the star list, costs and star-up
	/// button are shown. At or above it, the max-star tip and the button leading to the awaken tab
	/// replace them.
	/// </summary>
	protected void RefreshUpgradeStarInfo()
	{
		if (this.currentCard == null)
		{
			return;
		}
		int num = this.currentCard.cardData.StarLevel[1];
		int starLevel = this.currentCard.starLevel;
		this.maxStarTip.SetActive(starLevel >= num);
		this.containerStarInfo.SetActive(starLevel < num);
		this.buttonUpStar.gameObject.SetActive(starLevel < num);
		this.buttonGoAwake.gameObject.SetActive(starLevel >= num);
		if (starLevel < num)
		{
			this.RefreshCardStars();
			this.RefreshCostCardInfo();
		}
		if (this.currentCard.IsCanStarUp(false))
		{
			UIWidgetEffect.BeginEffect(this, "UI_GuideCircle", this.buttonUpStar.gameObject, true);
		}
		else
		{
			UIWidgetEffect.StopEffect(this.buttonUpStar.gameObject);
		}
	}

	/// <summary>
	/// Lights the earned stars and the star slots up to the maximum. Example: 2 stars with max 5
	/// turns currentStar 0–1 on and the rest off, and maxStar 0–4 on. Nothing changes once the
	/// maximum is reached.
	/// </summary>
	protected void RefreshCardStars()
	{
		if (this.currentCard == null)
		{
			return;
		}
		int num = this.currentCard.cardData.StarLevel[1];
		int starLevel = this.currentCard.starLevel;
		if (starLevel < num)
		{
			for (int i = 0; i < this.currentCard.starLevel; i++)
			{
				this.currentStar[i].SetActive(true);
			}
			for (int j = this.currentCard.starLevel; j < this.currentStar.Length; j++)
			{
				this.currentStar[j].SetActive(false);
			}
			for (int k = 0; k < num; k++)
			{
				this.maxStar[k].SetActive(true);
			}
			for (int l = num; l < this.maxStar.Length; l++)
			{
				this.maxStar[l].SetActive(false);
			}
		}
	}

	/// <summary>
	/// Fills the star-up cost: gold (red when unaffordable), one item cost, and duplicate cards.
	/// The card list it builds is stored in spendData for ConfirmUpStar.
	/// </summary>
	private void RefreshCostCardInfo()
	{
		if (this.currentCard == null)
		{
			return;
		}
		RefStarLvlUpInfo upgradeInfo = RefStarLvlUpInfo.GetUpgradeInfo(this.currentCard.cardData.StarLevel[0], this.currentCard.starLevel);
		this.spendGold.text = upgradeInfo.GoldExpense.ToString();
		this.spendGold.color = (ItemMgr.CheckItemCount(PrizeType.Gold, upgradeInfo.GoldExpense, 0, false) ? this.initColor : Color.red);
		int refID = this.currentCard.cardData.ID;
		// Only the first item id that resolves to a reference row is displayed; later items in
		// UseItemList are skipped by the break.
		for (int i = 0; i < upgradeInfo.UseItemList.Count; i++)
		{
			RefItem refItem = RefItem.GetRefItem(upgradeInfo.UseItemList[i]);
			if (refItem != null)
			{
				this.spendItem.SetSpendGroupValue(PrizeType.Item, refItem.ID, Singleton<ItemMgr>.Instance.GetItemCount(refItem.ID), upgradeInfo.ItemCountList[i]);
				break;
			}
		}
		// Duplicates are all cards with the same reference id, sorted by the spend comparer. The
		// current card itself is removed, then every card matching PredicateCard. The remaining
		// count is compared with CardExpense.
		this.spendData = Singleton<CardListMgr>.Instance.GetRefIDList(this.currentCard.cardData.ID);
		this.spendData.Sort(new Comparison<CardInfo>(CardInfo.CompareSpendCard));
		this.spendData.Remove(this.currentCard);
		this.spendData.RemoveAll(new Predicate<CardInfo>(CardInfo.PredicateCard));
		this.spendCard.SetSpendGroupValue(PrizeType.Card, refID, this.spendData.Count, upgradeInfo.CardExpense);
	}

	/// <summary>
	/// After IsCanStarUp(true) passes, the first CardExpense cards of spendData are sent as
	/// material. The order therefore comes from CompareSpendCard in RefreshCostCardInfo.
	/// </summary>
	protected void ConfirmUpStar()
	{
		if (this.currentCard.IsCanStarUp(true))
		{
			List<int> list = new List<int>();
			RefStarLvlUpInfo upgradeInfo = RefStarLvlUpInfo.GetUpgradeInfo(this.currentCard.cardData.StarLevel[0], this.currentCard.starLevel);
			for (int i = 0; i < upgradeInfo.CardExpense; i++)
			{
				list.Add(this.spendData[i].sId);
			}
			Singleton<CardListMgr>.Instance.Send_CardStarLevelUp(this.currentCard.sId, list);
		}
	}

	/// <summary>
	/// Each of the five slots shows the equipped rune if one is set. An id of 0 means empty, and
	/// then the slot shows the rune the card needs at its current quality. Slot numbers passed on
	/// are 1-based.
	/// </summary>
	private void RefreshRuneInfo()
	{
		for (int i = 0; i < this.runeEquipList.Length; i++)
		{
			RuneEquipGroup runeEquipGroup = this.runeEquipList[i];
			int num = this.currentCard.equipRuneId[i];
			if (num == 0)
			{
				num = this.currentCard.cardData.GetNeedRuneId(this.currentCard.quality, i);
				runeEquipGroup.SetData(Singleton<ItemMgr>.Instance.GetRuneInfo(num), this.currentCard, i + 1);
			}
			else
			{
				runeEquipGroup.SetEquipData(num, this.currentCard, i + 1);
			}
		}
		// The quality button gets a guide circle only when quality-up is possible and the card is
		// below the maximum quality. The NPC guide opens only until guide 2301 is done.
		if (this.currentCard.IsCanQualityUp(false) && this.currentCard.quality != Singleton<GeneralDefine>.Instance.MaxQuality)
		{
			UIWidgetEffect.BeginEffect(this, "UI_GuideCircle", this.buttonQuality.gameObject, true);
			if (!Singleton<GameGuideMgr>.Instance.AlreadyGuide(2301))
			{
				BaseWindowWrapper<NpcGuideWindow>.instance.OpenNpcGuide("NPC_133101");
			}
		}
		this.BeginRuneEffect();
		this.buttonQuality.isEnabled = this.currentCard.IsCanQualityUp(false);
	}

	/// <summary>
	/// Plays the socket effect on every rune toggle that is on and stops it on the others. After
	/// the first played effect, the audio of each further one is muted so only one sound is heard.
	/// </summary>
	private void BeginRuneEffect()
	{
		bool flag = false;
		for (int i = 0; i < this.runeEquipList.Length; i++)
		{
			if (this.runeEquipList[i].tgeBall.value)
			{
				UIWidgetEffect uiwidgetEffect = UIWidgetEffect.BeginEffect(this, "UI_SetStone_1", this.runeEquipList[i].tgeBall.gameObject, false);
				if (flag)
				{
					AudioSource componentInChildrenFast = uiwidgetEffect.GetComponentInChildrenFast<AudioSource>();
					if (componentInChildrenFast != null)
					{
						componentInChildrenFast.mute = true;
					}
				}
				flag = true;
			}
			else
			{
				UIWidgetEffect.StopEffect(this.runeEquipList[i].tgeBall.gameObject);
			}
		}
	}

	/// <summary>
	/// Last step of the star-up chain. It clears the shade, flashes the newly earned star,
	/// refreshes the star block, card info, list and preview, then opens the success window. The
	/// star index starLevel - 1 assumes the card already holds its new star level.
	/// </summary>
	private void OnStarLevelUpEffectMoveEnd()
	{
		GameObject go = BaseWindowWrapper<CardDetailWindow>.instance.viewCardGroup.spriteAvatarStar[this.currentCard.starLevel - 1].gameObject;
		UIEffectControl.Instance.ShadeNGUI(false);
		float floatValue = RefGeneral.GetFloatValue("UpgradeStarEffect_FlashTime", 0.5f);
		UINormalEffect.BeginEffect(this, "UI_UpStar_F", go, 0f, floatValue, true);
		this.RefreshUpgradeStarInfo();
		this.RefreshCardInfo();
		this.cardListView.RefreshListView();
		this.RefreshViewCard();
		BaseWindowWrapper<StarUpSuccessWindow>.instance.CardStarUpSuccess(this.currentCard);
	}

	/// <summary>
	/// Second step: after the combine effect ends, a moving effect flies to the new star's avatar
	/// position (fly time from config, default 0.4) and calls the last step when it arrives.
	/// </summary>
	private void OnStarLevelUpCombineEffectEnd()
	{
		Vector3 position = BaseWindowWrapper<CardDetailWindow>.instance.viewCardGroup.spriteAvatarStar[this.currentCard.starLevel - 1].transform.position;
		SoundManager.instance.PlaySound("UI_UpStar_M", 0f);
		UIEffectControl.Instance.PlayMovingEffect("UI_UpStar_M", RefGeneral.GetFloatValue("UpgradeStarEffect_FlyTime", 0.4f), new EventDelegate.Callback(this.OnStarLevelUpEffectMoveEnd), position, true, false);
	}

	/// <summary>
	/// First step of the star-up chain. It snaps the card panel, shades the UI and plays the
	/// combine effect over the window for the configured time (default 2.2), chaining the next step
	/// to its finish.
	/// </summary>
	private void OnStarLevelUp(c2g.S_CardStarLevelUp.data _data)
	{
		core.ProtoEnum.StarLevelUpResult result = _data.result;
		if (result != core.ProtoEnum.StarLevelUpResult.STAR_LEVEL_UP_SUCCESS)
		{
		}
		else
		{
			this.ToggleCardView(false);
			float floatValue = RefGeneral.GetFloatValue("UpgradeStarEffect_TransTime", 2.2f);
			UIEffectControl.Instance.ShadeNGUI(true);
			UINormalEffect uinormalEffect = UINormalEffect.BeginEffect(this, "UI_UpStar_S", this.uiPrefab, 0f, floatValue, true);
			uinormalEffect.ForceBringToFront(9);
			EventDelegate.Add(uinormalEffect.OnFinished, new EventDelegate.Callback(this.OnStarLevelUpCombineEffectEnd));
		}
	}

	/// <summary>
	/// On a successful quality-up the UI is shaded, the guide circle stopped, a 3-second socket
	/// effect played and the runes redrawn. When the effect finishes, the success window opens.
	/// </summary>
	private void OnCardQualityLevelUp(c2g.S_CardQualityUpWithRune.data _data)
	{
		core.ProtoEnum.QualityUpResult result = _data.result;
		if (result != core.ProtoEnum.QualityUpResult.QUALITY_UP_SUCCESS)
		{
		}
		else
		{
			UIEffectControl.Instance.ShadeNGUI(true);
			UIWidgetEffect.StopEffect(this.buttonQuality.gameObject);
			UINormalEffect uinormalEffect = UINormalEffect.BeginEffect(this, "UI_SetStone_2", this.buttonQuality.gameObject, 0f, 3f, true);
			this.RefreshRuneInfo();
			EventDelegate.Add(uinormalEffect.OnFinished, new EventDelegate.Callback(this.OpenQualityUpSuccessWindow));
		}
	}

	/// <summary>
	/// Clears the shade, redraws skills (new slots may unlock with quality), refreshes the list
	/// cell, and re-clicks the card for a full refresh before showing the success window.
	/// </summary>
	private void OpenQualityUpSuccessWindow()
	{
		UIEffectControl.Instance.ShadeNGUI(false);
		this.RefreshSkillInfo();
		this.cardListView.RefreshCardView(this.currentCard);
		this.cardListView.ClickItem(this.currentCard);
		BaseWindowWrapper<QualityUpSuccessWindow>.Open();
		BaseWindowWrapper<QualityUpSuccessWindow>.instance.SetData(this.currentCard);
	}

	protected void InitSkillTab(GameObject _parent)
	{
		this.activeIcon = _parent.GetChildControl<UISprite>("ActiveSkill/Spt_Skill");
		this.btnActiveSkill = _parent.GetChildControl<Transform>("ActiveSkill").gameObject.AddMissingComponent<UIEventTrigger>();
		this.activeName = _parent.GetChildControl<UILabelEx>("ActiveSkill/Lbl_SkillName");
		this.leaderDesc = _parent.GetChildControl<UILabelEx>("Tge_SkillLeder/Lbl_Content");
		for (int i = 0; i < this.skillList.Length; i++)
		{
			if (this.skillList[i] == null)
			{
				this.skillList[i] = new CardDetailWindow.UIToggleSkillGroup();
			}
			// Slot objects are named with a 0-based index here (Tge_Skill0..3), while slot numbers
			// used elsewhere are 1-based.
			this.skillList[i].InitGroup(_parent.GetChildControl<Transform>("Tge_Skill" + i).gameObject);
		}
		this.skillSelect = _parent.GetChildControl<Transform>("Spt_Select").gameObject;
		this.skillView = _parent.GetChildControl<Transform>("Container_Skill").gameObject;
		this.evolveView = _parent.GetChildControl<Transform>("Content_Advance").gameObject;
		this.upgradeSkill = _parent.GetChildControl<UIButton>("Container_Skill/Btn_Upgrade");
		EventDelegate.Set(this.upgradeSkill.onClick, new EventDelegate.Callback(this.UpgradeSkill));
		this.upgradeSpend = _parent.GetChildControl<UILabelEx>("Container_Skill/Btn_Upgrade/Lbl_Gold");
		this.skillName = _parent.GetChildControl<UILabelEx>("Container_Skill/Lbl_SkillName");
		this.skillLevel = _parent.GetChildControl<UILabelEx>("Container_Skill/Lbl_SkillLevel");
		this.skillIntro = _parent.GetChildControl<UILabelEx>("Container_Skill/Lbl_SkillInfo");
		this.currentDesc = _parent.GetChildControl<UILabelEx>("Container_Skill/Lbl_SkillCurrentEffect");
		this.skillPoint = _parent.GetChildControl<UILabelEx>("Container_Skill/Lbl_SkillPoint");
		EventDelegate.Set(this.btnActiveSkill.onPress, new EventDelegate.Callback(this.OnPressActiveSkill));
		EventDelegate.Set(this.btnActiveSkill.onRelease, new EventDelegate.Callback(this.OnReleaseActiveSkill));
	}

	private void OnPressActiveSkill()
	{
		RefSkillInfo refSkillInfo = RefSkillInfo.GetRefSkillInfo(this.currentCard.cardData.ActiveSkillID);
		if (refSkillInfo == null)
		{
			return;
		}
		Singleton<ItemToolTips>.Instance.ShowItemTips(this.btnActiveSkill.gameObject, UIWidget.Pivot.Bottom, refSkillInfo.IconId, refSkillInfo.GetSkillName(), GameMessage.GetLang("RageCost") + ":" + refSkillInfo.RageCost.ToString(), refSkillInfo.GetSkillIntroduce());
	}

	private void OnReleaseActiveSkill()
	{
		Singleton<ItemToolTips>.Instance.HideToolTips();
	}

	/// <summary>
	/// Fills the active-skill icon, the leader-skill text and up to four passive slots. It then
	/// replays the click of the slot in viewSkillIndex so the detail panel matches the new data.
	/// </summary>
	protected void RefreshSkillInfo()
	{
		RefSkillInfo refSkillInfo = RefSkillInfo.GetRefSkillInfo(this.currentCard.cardData.ActiveSkillID);
		if (refSkillInfo != null)
		{
			RefIcon.SetSprite(this.activeIcon, refSkillInfo.IconId);
			this.activeName.text = refSkillInfo.GetSkillName();
		}
		refSkillInfo = RefSkillInfo.GetRefSkillInfo(this.currentCard.cardData.LeaderSkillID);
		if (refSkillInfo != null)
		{
			this.leaderDesc.text = refSkillInfo.GetSkillIntroduce();
		}
		int passiveSkillCount = this.currentCard.GetPassiveSkillCount();
		// Slots are walked 1-based and stop at the card's passive-skill count. Slots past that
		// count keep whatever they showed before.
		for (int i = 1; i <= this.skillList.Length; i++)
		{
			if (i > this.currentCard.cardData.PassiveSkillID.Count)
			{
				break;
			}
			refSkillInfo = RefSkillInfo.GetRefSkillInfo(this.currentCard.cardData.PassiveSkillID[i - 1]);
			if (refSkillInfo != null)
			{
				int num = this.currentCard.skillLevel[i - 1];
				// A slot beyond the unlocked count is locked. Otherwise it can level up when its
				// level plus the slot's start level is below the card level. Example: level 5,
				// start 10, card level 20 gives 15 < 20, CanLevelUp.
				if (passiveSkillCount < i)
				{
					this.skillList[i - 1].SetSkillGroupValue(refSkillInfo, CardDetailWindow.SkillState.Lock, i, num);
				}
				else if (num + CardInfo.skillStartLevel[i - 1] < this.currentCard.level)
				{
					this.skillList[i - 1].SetSkillGroupValue(refSkillInfo, CardDetailWindow.SkillState.CanLevelUp, i, num);
				}
				else
				{
					this.skillList[i - 1].SetSkillGroupValue(refSkillInfo, CardDetailWindow.SkillState.CanNotLevelUp, i, num);
				}
			}
		}
		// Runs the stored click of the selected slot, which calls ViewSkillDetail with the values
		// captured in SetSkillGroupValue.
		EventDelegate.Execute(this.skillList[this.viewSkillIndex - 1].groupButton.onClick);
	}

	/// <summary>
	/// Shows the skill-point line: at or above the maximum, only the count; at zero, the "get one
	/// point" text plus the countdown, in an order set by a version flag; otherwise the count
	/// followed by the countdown. Without recovery info it returns and leaves the label as it was.
	/// </summary>
	private void RefreshSkillPointTip()
	{
		if (Singleton<DailyRefreshValueMgr>.Instance.skillPointRecoverRefreshInfo == null)
		{
			return;
		}
		int skillpoint = Singleton<PlayerInforMgr>.Instance.playerInfo.skillPoint;
		DateTime nextRefreshTimeRemain = Singleton<DailyRefreshValueMgr>.Instance.skillPointRecoverRefreshInfo.nextRefreshTimeRemain;
		string pointsLeft = string.Format(GameMessage.GetLang("LeftTalentPoint"), skillpoint);
		// The countdown is the stored next-refresh time minus the local clock, in seconds,
		// formatted by the time utility.
		string refreshTime = string.Format("({0})", TimeUtil.SecondsToTime_Twe(nextRefreshTimeRemain.Subtract(DateTime.Now).TotalSeconds));
		if (skillpoint >= Singleton<DailyRefreshValueMgr>.Instance.Max_Skill_Point)
		{
			this.skillPoint.text = pointsLeft;
		}
		else if (skillpoint == 0)
		{
			if (Singleton<VersionMgr>.Instance.enCardSkillPoint)
			{
				this.skillPoint.text = string.Format("{0}{1}", GameMessage.GetLang("GetOneSkillPoint"), refreshTime);
			}
			else
			{
				this.skillPoint.text = string.Format("{0}{1}", refreshTime, GameMessage.GetLang("GetOneSkillPoint"));
			}
		}
		else
		{
			this.skillPoint.text = string.Format("{0}{1}", pointsLeft, refreshTime);
		}
	}

	/// <summary>
	/// Opens the detail panel for a 1-based slot. It moves the selection marker, writes cost, name,
	/// level, intro and effect text, and refreshes the flag, the point line and the cost colour.
	/// The upgrade button is hidden for locked slots.
	/// </summary>
	protected void ViewSkillDetail(RefSkillInfo _skill, int _index, CardDetailWindow.SkillState _state)
	{
		this.skillView.SetActive(true);
		this.evolveView.SetActive(false);
		this.viewSkillIndex = _index;
		int num = this.currentCard.skillLevel[_index - 1];
		this.skillSelect.transform.position = this.skillList[_index - 1].parent.transform.position;
		this.upgradeSpend.text = _skill.GetUpgradeCost(num).ToString();
		this.skillName.text = _skill.GetSkillName();
		this.skillLevel.text = "Lv." + num;
		this.skillIntro.text = _skill.GetSkillIntroduce();
		this.currentDesc.text = _skill.GetSkillDesc(num);
		this.RefreshSkillFlag();
		this.RefreshSkillPointTip();
		this.RefreshUpgradeSpendTextColor();
		UIWidgetEffect.StopEffect(this.upgradeSkill.gameObject);
		if (_state == CardDetailWindow.SkillState.Lock)
		{
			this.upgradeSkill.gameObject.SetActive(false);
		}
		else
		{
			this.upgradeSkill.gameObject.SetActive(true);
		}
		// The button is enabled only while the skill's level is below the card level, the same
		// limit UpgradeSkill checks before sending.
		if (this.currentCard.GetSkillLevel(_index - 1) < this.currentCard.level)
		{
			this.upgradeSkill.isEnabled = true;
		}
		else
		{
			this.upgradeSkill.isEnabled = false;
		}
	}

	/// <summary>
	/// Recolours the upgrade cost by parsing the number back from its own label, so it relies on
	/// ViewSkillDetail writing a plain integer there. An empty label returns at once; a parse
	/// failure is logged and the colour stays as it was.
	/// </summary>
	public void RefreshUpgradeSpendTextColor()
	{
		if (string.IsNullOrEmpty(this.upgradeSpend.text))
		{
			return;
		}
		int num = 0;
		try
		{
			num = int.Parse(this.upgradeSpend.text);
		}
		catch (Exception ex)
		{
			Debug.LogError(ex.ToString());
			return;
		}
		bool flag = ItemMgr.CheckItemCount(PrizeType.Gold, num, 0, false);
		if (!flag)
		{
			this.upgradeSpend.color = Color.red;
		}
		else
		{
			this.upgradeSpend.color = Color.white;
		}
	}

	/// <summary>
	/// Drives the skill-upgrade guide. Away from the skill tab, with guide 2301 unfinished and an
	/// upgradable skill, the skill tab gets a circle. On the skill tab with an upgradable skill,
	/// guide messages are sent and the circle is stopped.
	/// </summary>
	public void CheckGuideSkill()
	{
		int num = this.currentCard.SkillCanUpIndex();
		if (!Singleton<GameGuideMgr>.Instance.AlreadyGuide(2301) && num != -1 && this.togViewType != CardDetailType.Skill)
		{
			UIWidgetEffect.BeginEffect(this, "UI_GuideCircle", this.toggleViewList[2].gameObject, true);
		}
		else
		{
			if (this.togViewType == CardDetailType.Skill && num != -1)
			{
				WinMsg.SendMsg(WinMsgType.UpgradeSkill, new object[]
				{
					0
				});
				WinMsg.SendMsg(WinMsgType.FocusSkill, new object[]
				{
					this.skillList[num].parent
				});
			}
			UIWidgetEffect.StopEffect(this.toggleViewList[2].gameObject);
		}
	}

	/// <summary>
	/// The first message argument is a guide id. Only id 2301 puts a circle on the upgrade button.
	/// </summary>
	private void OnGuideUpgradeSkill(object[] _objs)
	{
		int num = (int)_objs[0];
		if (num == 2301)
		{
			UIWidgetEffect.BeginEffect(this, "UI_GuideCircle", this.upgradeSkill.gameObject, true);
		}
	}

	/// <summary>
	/// Upgrades the selected passive skill. It checks skill points (with feedback), then skill
	/// level against card level, then gold (with feedback), and sends the request. At the level cap
	/// it shows the "max level" notice in place of the request.
	/// </summary>
	private void UpgradeSkill()
	{
		if (Singleton<PlayerInforMgr>.Instance.CheckCurrency(PrizeType.SkillPoint, Singleton<GeneralDefine>.Instance.UpgradeSkillSPCost, true))
		{
			RefSkillInfo refSkillInfo = RefSkillInfo.GetRefSkillInfo(this.skillList[this.viewSkillIndex - 1].sid);
			int skillLevel = this.currentCard.GetSkillLevel(this.viewSkillIndex - 1);
			if (skillLevel < this.currentCard.level)
			{
				if (ItemMgr.CheckItemCount(PrizeType.Gold, refSkillInfo.GetUpgradeCost(this.currentCard.skillLevel[this.viewSkillIndex - 1]), 0, true))
				{
					Singleton<CardListMgr>.Instance.Send_UpgradePassiveSkill(this.currentCard.sId, this.viewSkillIndex);
					// The button is disabled until the reply. A successful reply re-enables it
					// through RefreshSkillInfo → ViewSkillDetail.
					this.upgradeSkill.isEnabled = false;
				}
			}
			else
			{
				GameMessage.ShowSystemNoticeEx("PassiveSkillMaxLev", MessageWindowType.FlyUp);
			}
		}
	}

	/// <summary>
	/// On success it plays the level-up effect on the selected slot, redraws the skill tab and
	/// shows a notice; failure results do nothing here.
	/// </summary>
	private void OnUpgradePassiveSkill(c2g.S_UpgradeCardPassiveSkillLvl.data _data)
	{
		core.ProtoEnum.GeneralErrorResult res = _data.res;
		if (res != core.ProtoEnum.GeneralErrorResult.GENERAL_SUCCESS)
		{
		}
		else
		{
			UINormalEffect.BeginEffect(this, "UI_geniuslvup", this.skillList[this.viewSkillIndex - 1].parent, 0f, 3f, true);
			this.RefreshSkillInfo();
			GameMessage.ShowSystemNoticeEx("PassiveSkillUpgradeSucceed", MessageWindowType.FlyUp);
		}
	}

	/// <summary>
	/// Finds the card preview panel, its move/scale/rotate tweens, the shade and the fate panel
	/// tween. The scale button toggles the enlarged view, and a click on the shade plays all four
	/// tweens in reverse.
	/// </summary>
	protected void InitToggleTab()
	{
		this.tweenCard = this.uiPrefab.GetChildControl<TweenPosition>("CardViewPanel");
		this.viewCardGroup = new ViewCardGroup();
		this.viewCardGroup.InitGroup(this.uiPrefab.GetChildControl<Transform>("CardViewPanel/CardPreview").gameObject);
		this.cardViewPanel = this.uiPrefab.GetChildControl<UIPanel>("CardViewPanel");
		this.scaleCard = this.uiPrefab.GetChildControl<UIButton>("CardViewPanel/CardPreview/Btn_ScaleCard");
		this.moveTween = this.uiPrefab.GetChildControl<TweenPosition>("CardViewPanel/CardPreview");
		this.scaleTween = this.uiPrefab.GetChildControl<TweenScale>("CardViewPanel/CardPreview");
		this.rotateTween = this.uiPrefab.GetChildControl<TweenEuler>("CardViewPanel/CardPreview");
		this.shadeTween = this.uiPrefab.GetChildControl<TweenAlpha>("CardViewPanel/Spt_Shade");
		this.shadeEvent = NGUITools.AddMissingComponent<UIEventTrigger>(this.shadeTween);
		EventDelegate.Set(this.scaleCard.onClick, new EventDelegate.Callback(this.ToggleScaleCardView));
		EventDelegate.Set(this.shadeEvent.onClick, new EventDelegate.Callback(this.ReserveScaleCardView));
		this.tweenFate = this.uiPrefab.GetChildControl<TweenPosition>("Container_Fate");
	}

	protected void RefreshViewCard()
	{
		this.viewCardGroup.defaultAnim = true;
		this.viewCardGroup.SetCardGroupValue(this.currentCard, this);
		this.viewCardGroup.preview.ClickAvatar(true);
	}

	protected void ClearCardView()
	{
		this.viewCardGroup.SetCardGroupValue(null, this);
	}

	/// <summary>
	/// Shows the card panel and hides the fate panel by playing their tweens in opposite
	/// directions. Without _smooth the tween factors are set to their end values (1 and 0) at once.
	/// </summary>
	private void ToggleCardView(bool _smooth)
	{
		this.tweenCard.PlayForward();
		this.tweenFate.PlayReverse();
		if (!_smooth)
		{
			this.tweenCard.tweenFactor = 1f;
			this.tweenFate.tweenFactor = 0f;
		}
	}

	private void ToggleFateView(bool _smooth)
	{
		this.tweenCard.PlayReverse();
		this.tweenFate.PlayForward();
		if (!_smooth)
		{
			this.tweenCard.tweenFactor = 0f;
			this.tweenFate.tweenFactor = 1f;
		}
	}

	/// <summary>
	/// Plays all four preview tweens forward together; ReserveScaleCardView plays the same four in
	/// reverse.
	/// </summary>
	private void ForwardScaleCardView()
	{
		this.moveTween.PlayForward();
		this.scaleTween.PlayForward();
		this.shadeTween.PlayForward();
		this.rotateTween.PlayForward();
	}

	private void ReserveScaleCardView()
	{
		this.moveTween.PlayReverse();
		this.scaleTween.PlayReverse();
		this.shadeTween.PlayReverse();
		this.rotateTween.PlayReverse();
	}

	/// <summary>
	/// Toggles the four preview tweens together, so they stay in step only while all four are in
	/// the same direction.
	/// </summary>
	private void ToggleScaleCardView()
	{
		this.moveTween.Toggle();
		this.scaleTween.Toggle();
		this.shadeTween.Toggle();
		this.rotateTween.Toggle();
	}
}
