/*
 * Plays back sweep results one run at a time. For each run it adds a row, built from a hidden
 * template, showing the gold and the item reward, and waits for that row's tween to finish before
 * showing the next. After all runs, it fills an extra-reward block from the win-count prizes, then
 * clears those prizes and the sky arena window's swept flag. Rows and extra item cells are
 * destroyed on close, so each opening builds them again.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using core;

public class SkyArenaSweepWindow : BaseWindowWrapper<SkyArenaSweepWindow>
{
	/// <summary>
	/// One result row. It reads the sweep reward lists at its run index, which assumes golds,
	/// itemIds and itemCounts are parallel lists of the same length.
	/// </summary>
	public class UISweepGroup : UIGroup
	{
		public UILabelEx sweepTimes;
		public UILabelEx goldLabel;
		public UIGrid rewardGrid;
		public List<ItemGroup> itemList = new List<ItemGroup>();
		public UITweener tween;

		public override void InitGroup(GameObject _parent)
		{
			base.InitGroup(_parent);
			sweepTimes = _parent.GetChildControl<UILabelEx>("Lbl_SweepTime");
			goldLabel = _parent.GetChildControl<UILabelEx>("Lbl_Gold");
			rewardGrid = _parent.GetChildControl<UIGrid>("Grid");
			tween = _parent.GetComponent<UITweener>();
		}

		protected override void ClearGroup()
		{
			base.ClearGroup();

			// Destroys every reward cell this row created and empties the list, so a reused row
			// does not keep old cells.
			for (int i = 0; i < itemList.Count; i++)
			{
				UnityEngineExtends.Destroy(itemList[i].parent);
			}
			itemList.Clear();
		}

		public void SetGroupValue(int _fight)
		{
			// A negative index hides the row and clears its cells instead of showing a run.
			parent.SetActive(_fight >= 0);
			if (_fight < 0)
			{
				ClearGroup();
				return;
			}

			// Run indices start at 0, so the text shows index 1 for the first run.
			sweepTimes.text = GameMessage.GetLang("$Win_SkyArena_Sweet", _fight+1);

			int count = SkyArenaMgr.Instance.sweepReward.golds[_fight];
			goldLabel.text = count.ToString();

			int cardId = SkyArenaMgr.Instance.sweepReward.itemIds[_fight];
			int cardCount = SkyArenaMgr.Instance.sweepReward.itemCounts[_fight];
			RefUniformItem item = RefUniformItem.GetRef(cardId);
			ItemGroup itemGroup = new ItemGroup();
			GameObject go = NGUITools.AddChild(rewardGrid.gameObject, CommonControlMgr.Instance.PrefabItem);
			itemGroup.InitGroup(go);
			itemGroup.SetGroupValue(new RewardStruct(item, cardCount), false);
			itemGroup.UseItemTips(UIWidget.Pivot.Top);
			itemList.Add(itemGroup);
			// Names the row with a fixed ten-digit number that decreases as the run index grows:
			// run 0 gets 2147483647 and run 1 gets 2147483646, so name order is the reverse of run
			// order.
			parent.name = (int.MaxValue - _fight).ToString("D10");
			rewardGrid.Reposition();
		}
	}
	UIButton buttonClose;
	UITweener closeTween;
    List<UISweepGroup> sweepList = new List<UISweepGroup>();
    List<ItemGroup> extraItem = new List<ItemGroup>();

	GameObject extraReward;
	UILabel extraSweepReward;
	UILabel extraGold;
	UIGrid extraGrid;
	
	UIPanel rewardPanel;
	UIScrollView scroll;
	UITable rewardTable;
	GameObject tempSweep;

    protected override void OnInitUIControlLogic()
    {
        base.OnInitUIControlLogic();

		buttonClose = uiPrefab.GetChildControl<UIButton>("Container_Ok/Btn_OK");
		closeTween = uiPrefab.GetChildControl<UITweener>("Container_Ok");
        // Adds a click trigger to the OK container if it has none, so clicking the container also
        // calls OnReturn.
        UIEventTrigger uiEventTrigger = closeTween.AddMissingComponent<UIEventTrigger>();

		EventDelegate.Add(buttonClose.onClick, OnReturn);
        EventDelegate.Add(uiEventTrigger.onClick, OnReturn);

		extraReward = uiPrefab.GetChildControl<Transform>("Panel/Table/Container_Extra").gameObject;
		extraReward.SetActive(false);
		extraSweepReward = uiPrefab.GetChildControl<UILabel>("Panel/Table/Container_Extra/Lbl_SweepReward");
		extraGold = uiPrefab.GetChildControl<UILabel>("Panel/Table/Container_Extra/Lbl_Gold");
		extraGrid = uiPrefab.GetChildControl<UIGrid>("Panel/Table/Container_Extra/Grid");

		rewardPanel = uiPrefab.GetChildControl<UIPanel>("Panel");
		scroll = uiPrefab.GetChildControl<UIScrollView>("Panel");
		rewardTable = uiPrefab.GetChildControl<UITable>("Panel/Table");

		// Template row that stays hidden; each run row is a copy of it added under the table.
		tempSweep = uiPrefab.GetChildControl<Transform>("Panel/Table/Container_Sweep").gameObject;
		tempSweep.SetActive(false);

		subUIPanels.Add(rewardPanel);
    }

    protected override void OnPreOpen()
    {
        base.OnPreOpen();
    }

    protected override void OnOpen()
    {
        base.OnOpen();
		uiWindow.StartCoroutine(ViewSweepReward());
    }

    protected override void OnPreClose()
    {
        base.OnPreClose();
    }

    protected override void OnClose()
    {
        base.OnClose();
        // Destroys all run rows and extra item cells, so the next opening starts from an empty
        // table.
        for (int i = 0; i < sweepList.Count; i++)
        {
            UnityEngine.UnityEngineExtends.Destroy(sweepList[i].parent);
        }
        sweepList.Clear();

        for (int i = 0; i < extraItem.Count; i++)
        {
            UnityEngine.UnityEngineExtends.Destroy(extraItem[i].parent);
        }
        extraItem.Clear();
    }
	

	IEnumerator ViewSweepReward()
	{
		scroll.ResetPosition();
		extraReward.SetActive(false);

		for (int i = 0; i < SkyArenaMgr.Instance.sweepReward.itemIds.Count; i++)
		{
			// Makes a new row from the template when none exists yet for this index.
			if (sweepList.Count <= i)
			{
				UISweepGroup sweep = new UISweepGroup();
				var go = NGUITools.AddChild(rewardTable.gameObject, tempSweep);
				sweep.InitGroup(go);
				sweepList.Add(sweep);
			}

			sweepList[i].parent.SetActive(true);
			sweepList[i].SetGroupValue(i);
			sweepList[i].parent.ResetTween(true);
			sweepList[i].parent.BeginTween(true);
			// Waits out the row tween's delay plus its duration before the next run, so rows
			// appear one after another.
			yield return new WaitForSeconds(sweepList[i].tween.delay + sweepList[i].tween.duration);
		}

		extraReward.SetActive(true);
		var winCountPrize = SkyArenaMgr.Instance.winCountPrize;
		for (int i = 0; i < winCountPrize.Count; i++)
		{
			var prize = winCountPrize[i];
			var itemGroup = new ItemGroup();

			// Gold prizes only set the gold label, so a later gold prize overwrites an earlier
			// one. Every other prize gets its own item cell.
			if (prize.prizeType == (int)PrizeType.Gold)
			{
				extraGold.text = prize.amount.ToString();
			}
			else
			{
				var go = NGUITools.AddChild(extraGrid.gameObject, CommonControlMgr.Instance.PrefabItem);
				itemGroup.InitGroup(go);
				itemGroup.SetGroupValue(new RewardStruct((PrizeType)prize.prizeType, prize.prizeID, prize.amount), false);
				itemGroup.UseItemTips(UIWidget.Pivot.Top);
				extraItem.Add(itemGroup);
			}

			// Set inside the loop, so the block is renamed only when there is at least one prize.
			// With 3 runs it becomes 2147483644, below every run row's number.
			extraReward.name = (int.MaxValue-SkyArenaMgr.Instance.sweepReward.itemIds.Count).ToString("D10");
		}
		extraGrid.Reposition();
		extraReward.ResetTween(true);
		extraReward.BeginTween(true);

		extraSweepReward.text = GameMessage.GetLang("$Win_SkyArenaSweepWindow_ExtraReward", SkyArenaMgr.Instance.sweepReward.itemIds.Count);

		// Clears the win-count prizes after showing them, so the next sweep does not show them
		// again.
		SkyArenaMgr.Instance.winCountPrize.Clear();
        SkyArenaWindow.instance.isSweeped = false;
	}
}
