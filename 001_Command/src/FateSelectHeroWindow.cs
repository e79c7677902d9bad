/*
 * Lets the player pick a hero from a recycled, scrolling card list that keeps only cards whose
 * StarLevel[1] is below 7, sorted by CardInfo.CompareCard. Clicking a card in view makes it
 * tempCard and moves one shared selection sprite onto its cell. The wrap enter and out callbacks
 * move or hide that sprite as cells are reused. Go copies tempCard into CurrentCard, requests the
 * fate award list for it and closes. Returning instead requests the fate draw info.
 */
using System;
using UnityEngine;

public class FateSelectHeroWindow : BaseWindowWrapper<FateSelectHeroWindow>
{
	private UIButton btnClose;

	private UISprite cardSelect;

	private UIButton goBtn;

	private UILabelEx remainTime;

	private UISprite noTip;

	private WrapCardListViewer<UICardGroup> cardListViewer = new WrapCardListViewer<UICardGroup>();

	public CardInfo currentCard;

	public CardInfo tempCard;

	public CardInfo CurrentCard
	{
		get
		{
			return this.currentCard;
		}
		// A change is detected by reference, so assigning the card already held sends no
		// UpdateFateHero message.
		set
		{
			if (!object.ReferenceEquals(this.currentCard, value))
			{
				this.currentCard = value;
				WinMsg.SendMsg(WinMsgType.UpdateFateHero, new object[]
				{
					this.currentCard
				});
			}
		}
	}

	protected override void OnInitUIControlLogic()
	{
		base.OnInitUIControlLogic();
		this.btnClose = this.uiPrefab.GetChildControl<UIButton>("Btn_Close");
		EventDelegate.Set(this.btnClose.onClick, new EventDelegate.Callback(base.OnReturn));
		this.goBtn = this.uiPrefab.GetChildControl<UIButton>("Btn_Go");
		EventDelegate.Set(this.goBtn.onClick, new EventDelegate.Callback(this.OnSelectHero));
		this.remainTime = this.uiPrefab.GetChildControl<UILabelEx>("Lbl_Time");
		this.noTip = this.uiPrefab.GetChildControl<UISprite>("Spt_NoTip");
		this.cardSelect = this.uiPrefab.GetChildControl<UISprite>("UISv_CardList/Spt_Select");
		this.cardListViewer.Init(this.uiPrefab.GetChildControl<UIPanel>("UISv_CardList/Panel"));
		this.cardListViewer.viewCardType = OwnCardType.AllCards;
		this.cardListViewer.Sort = new Comparison<CardInfo>(CardInfo.CompareCard);
		this.cardListViewer.Predicate = new Predicate<CardInfo>(this.PredicateCampCard);
		this.cardListViewer.ItemWrapOutEvent = new WrapCardListViewer<UICardGroup>.CardGroupNotify(this.CardOutListView);
		this.cardListViewer.ItemWrapEnterEvent = new WrapCardListViewer<UICardGroup>.CardGroupNotify(this.CardEnterListView);
		this.cardListViewer.ItemClickEvent = new WrapCardListViewer<UICardGroup>.CardGroupNotify(this.ClickCardGroup);
	}

	protected override void OnPreOpen()
	{
		base.OnPreOpen();
		// The list is rebuilt before the previously committed card is clicked again, then the
		// button and labels are updated.
		this.cardListViewer.RefreshListView();
		this.cardListViewer.ClickItem(this.currentCard);
		this.RefreshStatus();
	}

	protected override void OnOpen()
	{
		base.OnOpen();
	}

	protected override void OnPreClose()
	{
		base.OnPreClose();
	}

	protected override void OnClose()
	{
		base.OnClose();
	}

	public override void OnReturn()
	{
		base.OnReturn();
		PluginSingleton<ActivityMgr>.Instance.Send_C0cb0_FateDrawInfo();
	}

	private void RefreshStatus()
	{
		// Go needs both a highlighted card and at least one remaining draw. The no-card tip shows
		// only when the filtered list is empty.
		this.goBtn.isEnabled = (this.tempCard != null && PluginSingleton<ActivityMgr>.Instance.remainDrawNum > 0);
		this.remainTime.text = GameMessage.GetLang("FateDrawRemainTime", new object[]
		{
			PluginSingleton<ActivityMgr>.Instance.remainDrawNum
		});
		this.noTip.gameObject.SetActive(this.cardListViewer.wrapData.Count == 0);
	}

	public void OnSelectHero()
	{
		// CurrentCard is set first, because the request reads its sId.
		this.CurrentCard = this.tempCard;
		PluginSingleton<ActivityMgr>.Instance.Send_C0cad_RequestFateAwardList(this.CurrentCard.sId, false, false);
		base.DoClose();
	}

	private void CardOutListView(UICardGroup _group, CardInfo _card, int _index)
	{
		// Cells are reused while scrolling, so the marker is hidden when the highlighted card's cell
		// leaves view and moved back when it enters.
		if (_card == this.tempCard)
		{
			this.cardSelect.gameObject.SetActive(false);
		}
	}

	private void CardEnterListView(UICardGroup _group, CardInfo _card, int _index)
	{
		if (_card == this.tempCard)
		{
			this.cardSelect.transform.parent = _group.parent.transform;
			this.cardSelect.transform.localPosition = Vector3.zero;
			this.cardSelect.gameObject.SetActive(true);
		}
		else if (this.cardSelect.transform.parent == _group.parent.transform)
		{
			this.cardSelect.gameObject.SetActive(false);
		}
	}

	private void ClickCardGroup(UICardGroup _group, CardInfo _card, int _index)
	{
		// Only a click whose index lies in the grid's range from FirstItemIndex up to, not
		// including, LastItemIndex selects the card. Any other click clears tempCard and the
		// marker.
		if (_index >= this.cardListViewer.wrapGrid.FirstItemIndex && _index < this.cardListViewer.wrapGrid.LastItemIndex)
		{
			this.cardSelect.gameObject.SetActive(true);
			this.cardSelect.transform.parent = _group.parent.transform;
			this.cardSelect.transform.localPosition = Vector3.zero;
			this.tempCard = _card;
		}
		else
		{
			this.cardSelect.gameObject.SetActive(false);
			this.tempCard = null;
		}
		this.goBtn.isEnabled = (this.tempCard != null && PluginSingleton<ActivityMgr>.Instance.remainDrawNum > 0);
	}

	/// <summary>
	/// Cards with StarLevel[1] of 7 or more are left out of the list.
	/// </summary>
	private bool PredicateCampCard(CardInfo _card)
	{
		return _card.cardData.StarLevel[1] < 7;
	}
}
