/*
 * Trial selection screen with one button per trial type. Each button has an unlocked and a locked
 * container, and clicks on either go to OnClickTrialType. Between OnPreOpen and OnPreClose the
 * window handles protocol message (5, 82) and the shared return event. RefreshWnd runs on open and
 * on each such message, and shows the unlocked or the locked container from ChallengeMgr's open
 * flag. A click on an open trial opens TrialReadyWindow with its first level; otherwise it opens
 * TrailSelectNoticeWindow for that type.
 */
using System.Collections.Generic;
using UnityEngine;

public class TrialSelectWindow : BaseWindowWrapper<TrialSelectWindow>
{
	private Dictionary<TrialLevelType, UIEventTrigger> btnDict = new Dictionary<TrialLevelType, UIEventTrigger>();
	private Dictionary<TrialLevelType, UIEventTrigger> lockBtnDict = new Dictionary<TrialLevelType, UIEventTrigger>();

	private Dictionary<TrialLevelType, UIPanel> trialPanel = new Dictionary<TrialLevelType, UIPanel>();

	protected override void OnInitUIControlLogic()
	{
		base.OnInitUIControlLogic();

		btnDict.Clear();

		InitDescriptionPanel(TrialLevelType.HideAndSeek);
		InitDescriptionPanel(TrialLevelType.Nightmare);
	}

	private void InitDescriptionPanel(TrialLevelType type)
	{
		btnDict[type] = uiPrefab.GetChildControl<Transform>("Btn_Trial" + (int)type + "/Container_Unlock").gameObject.AddMissingComponent<UIEventTrigger>();
		// The lambda captures the method's type parameter, so each button reports its own trial
		// type.
		EventDelegate.Set(btnDict[type].onClick, () => OnClickTrialType(type));
		// Starts in the locked state until RefreshWnd has trial info.
		btnDict[type].gameObject.SetActive(false);

		lockBtnDict[type] = uiPrefab.GetChildControl<Transform>("Btn_Trial" + (int)type + "/Container_Lock").gameObject.AddMissingComponent<UIEventTrigger>();
		EventDelegate.Set(lockBtnDict[type].onClick, () => OnClickTrialType(type));
		lockBtnDict[type].gameObject.SetActive(true);

		trialPanel[type] = uiPrefab.GetChildControl<UIPanel>("Btn_Trial" + (int)type);
	}

	protected override void OnPreOpen()
	{
		base.OnPreOpen();

		ProtolHandler.Instance.RegisterHandler(5, 82, OnQueryTrialInfo, false);

		PlayerResourceBarWindow.instance.SwitchWindow(ToggleWindow.TrialSelect);
		EventDelegate.Add(Launch.OnClickReturn, OnReturn);

	}

	protected override void OnPreClose()
	{
		base.OnPreClose();

		ProtolHandler.Instance.UnregisterHandler(5, 82, OnQueryTrialInfo);

		EventDelegate.Remove(Launch.OnClickReturn, OnReturn);
	}

	protected override void OnOpen()
	{
		base.OnOpen();

		if (trialPanel.ContainsKey(TrialLevelType.HideAndSeek))
		{
			UIPanel panel = trialPanel[TrialLevelType.HideAndSeek];
			// Each trial panel gets a depth two above the window's own panel, with sortingOrder
			// set to the same value, before its effect is attached to it.
			int newOrder = uiPanel.depth + 2;
			panel.sortingOrder = panel.depth = newOrder;
			UIWidgetEffect.BeginEffect(this, "UI_ExperienceDust_1", panel.gameObject);
		}

		if (trialPanel.ContainsKey(TrialLevelType.Nightmare))
		{
			UIPanel panel = trialPanel[TrialLevelType.Nightmare];
			int newOrder = uiPanel.depth + 2;
			panel.sortingOrder = panel.depth = newOrder;
			UIWidgetEffect.BeginEffect(this, "UI_Gold", panel.gameObject);
		}

		RefreshWnd();
	}

	protected override void OnClose()
	{
		base.OnClose();
	}

	private void OnClickTrialType(TrialLevelType _type)
	{
		TrialInfo info = ChallengeMgr.Instance.GetTrialLevelType(_type);

		if (info != null)
		{
			if (info.open)
			{
				// Opens the first entry of LevelIDList, so this path needs that list to be
				// non-empty.
				int levelId = info.refInfo.LevelIDList[0];
				RefLevel levelInfo = RefLevel.GetRefLevel(levelId);
				if (levelInfo == null)
				{
					Debug.LogError("!!!No level ref id = " + levelId);
					return;
				}
				TrialReadyWindow.instance.OpenWindow(_type, levelInfo);
			}
			else
			{
				TrailSelectNoticeWindow.instance.Open(_type);
			}
		}
	}

	private void OnQueryTrialInfo(RenreVio.NetworkPacket _msg)
	{
		RefreshWnd();
	}

	private void RefreshWnd()
	{
		// Walks every enum value, but only types present in the dictionaries change. A type with
		// no info keeps its current button state.
		foreach (TrialLevelType _type in System.Enum.GetValues(typeof(TrialLevelType)))
		{
			UIEventTrigger btn = null;
			TrialInfo info = ChallengeMgr.Instance.GetTrialLevelType(_type);
			if (info != null && btnDict.TryGetValue(_type, out btn))
			{
				btn.gameObject.SetActive(info.open);
			}
			if (info != null && lockBtnDict.TryGetValue(_type, out btn))
			{
				btn.gameObject.SetActive(!info.open);
			}
		}
	}
}
