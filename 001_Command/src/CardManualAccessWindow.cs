/*
 * Shows where a card can be obtained. A portrait header sits on top, and below it one row for each
 * produce ID that the card's uniform item lists. OpenTheWindow stores the card before calling
 * Open, and OnOpen then runs RefreshWnd, so the card must be set before opening. When the card's
 * second StarLevel entry is above 5, the header shows its chip with an owned/required count and a
 * merge button. Otherwise it shows the model icon and stars. Rows are pooled in approachList:
 * existing rows are reused in order, missing ones are cloned from a hidden template, and surplus
 * ones are destroyed.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class CardManualAccessWindow : BaseWindowWrapper<CardManualAccessWindow>
{
	private GameObject ACCESS_GROUP_TEMPLATE;

	private UIButton btnClose;

	private UIButton merge;

	private RefCard card;

	private UISprite sptPortrait;

	/// <summary>
	/// Sized once from MaxCardStarLevel; slot i is bound to the child "Spt_Star(i+1)", so the
	/// prefab needs that many star children.
	/// </summary>
	private UnityEngine.Transform[] starGroup = new UnityEngine.Transform[Singleton<GeneralDefine>.Instance.MaxCardStarLevel];

	private UILabelEx lblname;

	private UILabelEx lblNum;

	private UIPanel panel;

	private UITable table;

	private UIScrollView scrollView;

	/// <summary>
	/// Rows currently built under the table, in display order; SetData rebuilds this list each time
	/// it fills rows.
	/// </summary>
	private List<ProduceProxy> approachList = new List<ProduceProxy>();

	protected override void OnInitUIControlLogic()
	{
		base.OnInitUIControlLogic();
		approachList.Clear();
		btnClose = uiPrefab.GetChildControl<UIButton>("Btn_Close");
		EventDelegate.Add(btnClose.onClick, Close);
		merge = uiPrefab.GetChildControl<UIButton>("Btn_Merge");
		EventDelegate.Add(merge.onClick, OpenMerge);
		ACCESS_GROUP_TEMPLATE = uiPrefab.GetChildControl<Transform>("UISv_Activity/Panel/ActivityOne").gameObject;
		// The template stays hidden so that only its clones appear in the list.
		ACCESS_GROUP_TEMPLATE.SetActive(false);
		sptPortrait = uiPrefab.GetChildControl<UISprite>("Role_Head/Spt_Portrait");
		for (int i = 0; i < starGroup.Length; i++)
		{
			starGroup[i] = uiPrefab.GetChildControl<UnityEngine.Transform>("Role_Head/Spt_Star/Spt_Star" + (i + 1));
		}
		lblname = uiPrefab.GetChildControl<UILabelEx>("Lbl_RoleName");
		lblNum = uiPrefab.GetChildControl<UILabelEx>("Lbl_RoleName/Lbl_FragmentNumber");
		panel = uiPrefab.GetChildControl<UIPanel>("UISv_Activity/Panel");
		table = panel.gameObject.GetComponentInChildrenFast<UITable>();
		scrollView = panel.gameObject.GetComponentInChildrenFast<UIScrollView>();
		if (table != null)
		{
			table.sorting = UITable.Sorting.Alphabetic;
		}
		subUIPanels.Add(panel);
	}

	protected override void OnPreOpen()
	{
		base.OnPreOpen();
		// Added on open and removed in OnPreClose, so the return handler does not pile up over
		// repeated opens.
		EventDelegate.Add(Launch.OnClickReturn, DoClose);
	}

	protected override void OnPreClose()
	{
		base.OnPreClose();
		EventDelegate.Remove(Launch.OnClickReturn, DoClose);
	}

	protected override void OnOpen()
	{
		base.OnOpen();
		RefreshWnd();
	}

	public void OpenTheWindow(RefCard _refCard)
	{
		if (_refCard != null)
		{
			card = _refCard;
			Open();
		}
	}

	private void RefreshWnd()
	{
		// Clearing first means an earlier card's stars, icon and text do not linger when the
		// branches below fill nothing, such as when StarLevel has fewer than two entries or no
		// chip record exists.
		Clear();
		if (card == null)
		{
			return;
		}
		if (card.StarLevel.Count >= 2)
		{
			if (card.StarLevel[1] > 5)
			{
				RefCardChip refCardChip = RefCardChip.GetRef(card.ID);
				if (refCardChip != null)
				{
					RefIcon.SetSprite(sptPortrait, refCardChip.IconID);
					lblname.text = refCardChip.GetName();
					int cardChipCount = Singleton<ItemMgr>.Instance.GetCardChipCount(refCardChip.ID);
					int chipCount = refCardChip.ChipCount;
					merge.isEnabled = (cardChipCount >= chipCount);
					// Example: with 3 owned of 10 required, the label reads "(3/10)" with 3 in red
					// and merge disabled; with 10 of 10 it turns green and merge is enabled.
					string text = (cardChipCount < chipCount) ? $"[FF0000]{cardChipCount}[-]" : $"[00FF00]{cardChipCount}[-]";
					lblNum.text = $"({text}/{chipCount})";
				}
			}
			else
			{
				RefIcon.SetSprite(sptPortrait, RefModel.GetModel(card.ModelID).GetIconID());
				lblname.text = card.GetName();
				SetStar(card.StarLevel[1]);
			}
		}
		scrollView.Press(true);
		scrollView.ResetPosition();
		// The rows come from the uniform item that maps to this card's ID under PrizeType.Card.
		int uniformItemId = RefUniformItem.GetUniformItemId(PrizeType.Card, card.ID);
		SetData(uniformItemId);
	}

	private void Clear()
	{
		SetStar(0);
		RefIcon.SetSprite(sptPortrait, string.Empty);
		lblname.text = string.Empty;
		lblNum.text = string.Empty;
	}

	private void OpenMerge()
	{
		// The window always closes; the merge window opens only for a chip-type card that has a
		// chip record, and it is seeded with the current chip count.
		DoClose();
		if (card.StarLevel[1] > 5)
		{
			RefCardChip refCardChip = RefCardChip.GetRef(card.ID);
			if (refCardChip != null)
			{
				RewardStruct _reward = new RewardStruct(PrizeType.Cardchip, refCardChip.ID, Singleton<ItemMgr>.Instance.GetCardChipCount(refCardChip.ID));
				BaseWindowWrapper<BagMergeWindow>.Open();
				BaseWindowWrapper<BagMergeWindow>.instance.SetData(_reward);
			}
		}
	}

	/// <summary>
	/// Shows the first _starLevel slots and hides the rest; e.g. 3 with six slots turns 0–2 on and
	/// 3–5 off, and null slots are skipped.
	/// </summary>
	private void SetStar(int _starLevel)
	{
		for (int i = 0; i < _starLevel; i++)
		{
			if (starGroup[i] != null)
			{
				starGroup[i].gameObject.SetActive(true);
			}
		}
		for (int j = _starLevel; j < starGroup.Length; j++)
		{
			if (starGroup[j] != null)
			{
				starGroup[j].gameObject.SetActive(false);
			}
		}
	}

	private void SetData(int _uniformItemId)
	{
		// Every old row is hidden first, so an item with no produce IDs leaves the list empty
		// while the rows stay around for later reuse.
		foreach (ProduceProxy approach in approachList)
		{
			approach.go.SetActive(false);
		}
		RefUniformItem refUniformItem = RefUniformItem.GetRef(_uniformItemId);
		if (refUniformItem != null && refUniformItem.ProduceIdList.Count != 0)
		{
			// Works from a snapshot while approachList is rebuilt. Example: with 4 old rows and 2
			// IDs, rows 0–1 are reused and 2–3 destroyed; with 2 old rows and 4 IDs, two new rows
			// are added.
			List<ProduceProxy> list = new List<ProduceProxy>(approachList);
			approachList.Clear();
			int num = 0;
			int count = list.Count;
			foreach (int produceId in refUniformItem.ProduceIdList)
			{
				if (count > num)
				{
					ProduceProxy produceProxy = list[num];
					produceProxy.SetData(produceId);
					approachList.Add(produceProxy);
				}
				else
				{
					AddItem(produceId);
				}
				num++;
			}
			for (int i = num; i < count; i++)
			{
				ProduceProxy produceProxy2 = list[i];
				UnityEngine.Object.Destroy(produceProxy2.go);
			}
			// Asks the table to lay its rows out again on its next update.
			table.repositionNow = true;
		}
	}

	private void AddItem(int produceId)
	{
		GameObject go = NGUITools.AddChild(table.gameObject, ACCESS_GROUP_TEMPLATE);
		ProduceProxy produceProxy = new ProduceProxy(go);
		produceProxy.SetData(produceId);
		table.repositionNow = true;
		approachList.Add(produceProxy);
	}
}
