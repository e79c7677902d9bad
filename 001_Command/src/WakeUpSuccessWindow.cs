/*
 * Awakening result popup. It fills two columns, before and after, with basic HP, attack, defense,
 * element icon and active skill icon. It also shows a draggable 3D preview of the awakened card.
 * The enum indexes the label and sprite arrays. The awaken effect runs from OnPreOpen until
 * OnPreClose.
 */
using UnityEngine;

public class WakeUpSuccessWindow : BaseWindowWrapper<WakeUpSuccessWindow>
{
	/// <summary>
	/// Before and after double as array indices 0 and 1; Cnt equals the arrays' length of 2.
	/// </summary>
	private enum eWakeUpUIItemType
	{
		eWUUIIT_Before,
		eWUUIIT_after,
		eWUUIIT_Cnt
	}

	private UITexture avater;

	private ModelPreview avatarPreview;

	private UILabel[] hpLabel = new UILabel[2];

	private UILabel[] attackLabel = new UILabel[2];

	private UILabel[] defendLabel = new UILabel[2];

	private UISprite[] skillSprite = new UISprite[2];

	private UISprite[] elemSprite = new UISprite[2];

	public void OpenWindow(CardInfo _beforeCardInfo, CardInfo _afterCardInfo)
	{
		// Both card states are required; if either is null the window is not opened.
		if (_beforeCardInfo != null && _afterCardInfo != null)
		{
			Open();
			RefreshAttrUI(eWakeUpUIItemType.eWUUIIT_Before, _beforeCardInfo);
			RefreshAttrUI(eWakeUpUIItemType.eWUUIIT_after, _afterCardInfo);
			// Any earlier preview is torn down before a new one is built for the after card.
			ModelPreviewManager.Instance.DestroyModelPreview(avatarPreview, avater.parent.gameObject, avater);
			avatarPreview = ModelPreviewManager.Instance.CreateModelPreview(_afterCardInfo.cardData, avater, null, false, false, false);
			// Plain assignment replaces handlers from an earlier open, so input only reaches the
			// current preview.
			UIEventListener.Get(avater.gameObject).onDrag = avatarPreview.DragAvatar;
			UIEventListener.Get(avater.gameObject).onClick = avatarPreview.ClickAvatar;
		}
	}

	protected override void OnInitUIControlLogic()
	{
		base.OnInitUIControlLogic();
		hpLabel[0] = uiPrefab.GetChildControl<UILabel>("Container_Num/Lbl_Hp");
		attackLabel[0] = uiPrefab.GetChildControl<UILabel>("Container_Num/Lbl_Atk");
		defendLabel[0] = uiPrefab.GetChildControl<UILabel>("Container_Num/Lbl_Energy");
		skillSprite[0] = uiPrefab.GetChildControl<UISprite>("Effect/Spt_SkillBefore/Spt_Icon");
		elemSprite[0] = uiPrefab.GetChildControl<UISprite>("Effect/Spt_Before");
		hpLabel[1] = uiPrefab.GetChildControl<UILabel>("Container_Num/Lbl_HpNext");
		attackLabel[1] = uiPrefab.GetChildControl<UILabel>("Container_Num/Lbl_AtkNext");
		defendLabel[1] = uiPrefab.GetChildControl<UILabel>("Container_Num/Lbl_EnergyNext");
		skillSprite[1] = uiPrefab.GetChildControl<UISprite>("Effect/Spt_SkillAfter/Spt_Icon");
		elemSprite[1] = uiPrefab.GetChildControl<UISprite>("Effect/Spt_After");
		avater = uiPrefab.GetChildControl<UITexture>("Texture_Hero");
	}

	protected override void OnPreOpen()
	{
		base.OnPreOpen();
		UIWidgetEffect.BeginEffect(this, "UI_awaken", uiPrefab, false);
	}

	protected override void OnPreClose()
	{
		base.OnPreClose();
		UIWidgetEffect.StopEffect(uiPrefab);
	}

	private void RefreshAttrUI(eWakeUpUIItemType _type, CardInfo _cardInfo)
	{
		// Only the two real columns are filled; Cnt would index past the arrays.
		if ((_type == eWakeUpUIItemType.eWUUIIT_Before || _type == eWakeUpUIItemType.eWUUIIT_after) && _cardInfo != null)
		{
			hpLabel[(int)_type].text = _cardInfo.GetBasicHp().ToString("F0");
			attackLabel[(int)_type].text = _cardInfo.GetBasicAtk().ToString("F0");
			defendLabel[(int)_type].text = _cardInfo.GetBasicDef().ToString("F0");
			RefIcon.SetSprite(elemSprite[(int)_type], Singleton<GeneralDefine>.Instance.GetElementIcon(_cardInfo.cardData.ElementID));
			RefIcon.SetSprite(skillSprite[(int)_type], RefSkillInfo.GetRefSkillInfo(_cardInfo.cardData.ActiveSkillID).IconId);
		}
	}
}
