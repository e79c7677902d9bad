using System.Collections.Generic;
using UnityEngine;

public class RiskLevelsWindow : BaseWindowWrapper<RiskLevelsWindow>
{
	#region UI

	private UIToggle toggleElite;
	private UIToggle toggleNormal;
	private UIButton buttonLeft;
	private UIButton buttonRight;
	private UISprite selectSprite;
	private float bgWitch;
	private UIPanel normalPanel;
	/// <summary>
	/// Set in InitSceneView from the normal panel's width and used as the horizontal step between
	/// scene pages, so with a width of 1136 the scenes sit at x = 0, 1136, 2272 and so on.
	/// </summary>
	private UIPanel elitePanel;
	private UICenterOnChild normalAutoCenter;
	private UICenterOnChild eliteAutoCenter;
	private GameObject scenePrefab;
	private GameObject levelTemplate;
	private TweenAlpha normalAlpha;
	private TweenAlpha eliteAlpha;

	private UIToggle toggleBox;
	private UITweener boxTween;
	private GameObject boxTag;
	private UIPanel boxPanel;
	private UIProgressBarEx rewardProgress;
	private UILabelEx rewardStarValue;

	private UIToggle toggleFunction;
	private UILabelEx functionTag;
	private UITweener verticalTween;
	private UIPanel vertical;
	private UIGrid verticalGrid;
	private UIButton buttonHero;
	private UIButton cultivate;
	private UIButton buttonEquip;
	private UIButton buttonTask;
	#endregion

	/// <summary>
	/// Index shared by both scene lists and by LevelMgr.sceneList. SwitchLastScene, the arrow
	/// buttons and OnSpringFinish set it, and it survives a switch between normal and elite mode.
	/// </summary>
	private int curSceneIndex;
	/// <summary>
	/// Keyed by level ID and holding both normal and elite level nodes. RefreshLevelView creates
	/// entries lazily and reuses them on later opens. OnClose only hides them and never removes
	/// them.
	/// </summary>
	private Dictionary<int, LevelGroup> levelList = new Dictionary<int, LevelGroup>();
	private List<SceneGroup> normalSceneList = new List<SceneGroup>();
	private List<SceneGroup> eliteSceneList = new List<SceneGroup>();
	/// <summary>
	/// Fixed at three slots. RefreshBoxWaring fills the first reward.Count slots and hides the
	/// rest.
	/// </summary>
	private RewardBoxGroup[] rewardBox = new RewardBoxGroup[3];
	/// <summary>
	/// Holds the last count given to SetTag for each tag. RefreshToggle sums every entry except
	/// Toggle to get the collapsed-menu badge.
	/// </summary>
	private Dictionary<TagType, int> tagCount = new Dictionary<TagType, int>();
	private Dictionary<TagType, UILabelEx> tagLabel = new Dictionary<TagType, UILabelEx>();
	
	/// <summary>
	/// Box sprite names indexed by RewardInfo.rewardIndex. RewardBoxGroup reads them through the
	/// window instance, so they must be filled before any box is bound.
	/// </summary>
	private List<string> notOpenIcon = new List<string>();
	private List<string> reachIcon = new List<string>();
	private List<string> openIcon = new List<string>();

	/// <summary>
	/// A value of -1 means no scene has been shown since opening, so the first RefreshBoxWaring
	/// after open always sets the box toggle from the scene's unopened-box state. OnClose resets
	/// it.
	/// </summary>
	private int preSceneIndex = -1;
	/// <summary>
	/// Kept across close and reopen. OnOpen uses it to decide which mode toggle to switch on.
	/// </summary>
	private AdventureType adventureType = AdventureType.Normal;

	protected override void OnInitUIControlLogic()
	{
		buttonLeft = uiPrefab.GetChildControl<UIButton>("Btn_Left");
		buttonRight = uiPrefab.GetChildControl<UIButton>("Btn_Right");
		selectSprite = uiPrefab.GetChildControl<UISprite>("Spt_Select");

		toggleElite = uiPrefab.GetChildControl<UIToggle>("Tge_Difficult");
		toggleNormal = uiPrefab.GetChildControl<UIToggle>("Tge_Normal");
		normalPanel = uiPrefab.GetChildControl<UIPanel>("UISv_Map/Panel_Normal");
		elitePanel = uiPrefab.GetChildControl<UIPanel>("UISv_Map/Panel_Difficult");
		// Both map panels report scrolling to OnSceneMove, so scene backgrounds load and unload as
		// pages come near the view while dragging.
		normalPanel.onClipMove = OnSceneMove;
		elitePanel.onClipMove = OnSceneMove;
		normalAutoCenter = uiPrefab.GetChildControl<UICenterOnChild>("UISv_Map/Panel_Normal");
		eliteAutoCenter = uiPrefab.GetChildControl<UICenterOnChild>("UISv_Map/Panel_Difficult");
		levelTemplate = uiPrefab.GetChildControl<Transform>("Template/LevelTemp").gameObject;
		normalAlpha = normalPanel.GetComponent<TweenAlpha>();
		eliteAlpha = elitePanel.GetComponent<TweenAlpha>();
		scenePrefab = uiPrefab.GetChildControl<Transform>("UISv_Map/ContaierScene").gameObject;

		boxPanel = uiPrefab.GetChildControl<UIPanel>("Tge_RewardBox/Container_Reward");
		// Missing groups are created, then each is bound to a child named Container_RewardBox0, 1
		// and 2. The prefab must contain one such child for every slot.
		for(int i = 0; i < rewardBox.Length; i++)
		{
			if(rewardBox[i] == null)
			{
				rewardBox[i] = new RewardBoxGroup();
			}
			rewardBox[i].InitGroup(uiPrefab.GetChildControl<Transform>("Tge_RewardBox/Container_Reward/Reward/Container_RewardBox" + i).gameObject);
		}
		rewardProgress = uiPrefab.GetChildControl<UIProgressBarEx>("Tge_RewardBox/Container_Reward/Reward/UIPrg_Star");
		rewardStarValue = uiPrefab.GetChildControl<UILabelEx>("Tge_RewardBox/Lbl_StarTag");
		toggleBox = uiPrefab.GetChildControl<UIToggle>("Tge_RewardBox");
		boxTween = uiPrefab.GetChildControl<UITweener>("Tge_RewardBox/Container_Reward/Reward");
		boxTag = uiPrefab.GetChildControl<Transform>("Tge_RewardBox/Spt_RedCircle").gameObject;
		// Uses Add rather than Set, so any onChange delegates already on the prefab's toggle are
		// kept. The other handlers here use Set, which replaces the list.
		EventDelegate.Add(toggleBox.onChange, RefreshEffect);
		
		toggleFunction = uiPrefab.GetChildControl<UIToggle>("Tge_Function");
		tagLabel[TagType.Toggle] = uiPrefab.GetChildControl<UILabelEx>("Tge_Function/Lbl_Tag");
		verticalTween = uiPrefab.GetChildControl<UITweener>("Tge_Function/PanelVertical/Function");
		EventDelegate.Set(toggleFunction.onChange, RefreshToggle);
		vertical = uiPrefab.GetChildControl<UIPanel>("Tge_Function/PanelVertical");
		verticalGrid = uiPrefab.GetChildControl<UIGrid>("Tge_Function/PanelVertical/Function");
		tagLabel[TagType.Cultivate] = uiPrefab.GetChildControl<UILabelEx>("Tge_Function/PanelVertical/Function/Btn_Cultivate/Lbl_Tag");
		cultivate = uiPrefab.GetChildControl<UIButton>("Tge_Function/PanelVertical/Function/Btn_Cultivate");
		tagLabel[TagType.Hero] = uiPrefab.GetChildControl<UILabelEx>("Tge_Function/PanelVertical/Function/Btn_Hero/Lbl_Tag");
		buttonEquip = uiPrefab.GetChildControl<UIButton>("Tge_Function/PanelVertical/Function/Btn_Equip");
		tagLabel[TagType.Equip] = uiPrefab.GetChildControl<UILabelEx>("Tge_Function/PanelVertical/Function/Btn_Equip/Lbl_Tag");
		buttonHero = uiPrefab.GetChildControl<UIButton>("Tge_Function/PanelVertical/Function/Btn_Hero");
		tagLabel[TagType.Task] = uiPrefab.GetChildControl<UILabelEx>("Tge_Function/PanelVertical/Function/Btn_Task/Lbl_Tag");
		buttonTask = uiPrefab.GetChildControl<UIButton>("Tge_Function/PanelVertical/Function/Btn_Task");

		EventDelegate.Set(cultivate.onClick, DefaultOpen.OpenUpgradeWindow);
		EventDelegate.Set(buttonHero.onClick, DefaultOpen.OpenHeroWindow);
		EventDelegate.Set(buttonEquip.onClick, DefaultOpen.OpenEquipWindow);
		EventDelegate.Set(buttonTask.onClick, DefaultOpen.OpenTaskWindow);

		// Must run after normalPanel, elitePanel and scenePrefab are fetched, because it reads the
		// panel width and clones the scene prefab into both panels.
		InitSceneView();

		// Each list is cleared before AddRange, so repeating init does not append a second copy of
		// the icon names.
		notOpenIcon.Clear();
		notOpenIcon.AddRange(Singleton<GeneralDefine>.Instance.BoxNotOpen.Split(';'));
		reachIcon.Clear();
		reachIcon.AddRange(Singleton<GeneralDefine>.Instance.BoxReach.Split(';'));
		openIcon.Clear();
		openIcon.AddRange(Singleton<GeneralDefine>.Instance.BoxOpen.Split(';'));

		// Rebuilt from empty after every panel reference is fetched, so repeated init does not add
		// the same panel twice.
		subUIPanels.Clear();
		subUIPanels.Add(normalPanel);
		subUIPanels.Add(elitePanel);
		subUIPanels.Add(boxPanel);
		subUIPanels.Add(vertical);
		subUIPanels.Add(uiPanel);

		EventDelegate.Set(toggleNormal.onChange, OpenNormalLevel);
		EventDelegate.Set(toggleElite.onChange, OpenDifficultLevel);
		EventDelegate.Set(buttonLeft.onClick, OnLeftMoveMap);
		EventDelegate.Set(buttonRight.onClick, OnRightMoveMap);
	}

	#region SceneView
	/// <summary>
	/// Builds one SceneGroup per RefScene in each panel, in the enumeration order of the scene
	/// dictionary. Index i here is later matched to LevelMgr.sceneList[i] and SceneProgress
	/// results, so both sequences are expected to list scenes in the same order.
	/// </summary>
	private void InitSceneView()
	{
		float offsetX = 0f;
		bgWitch = normalPanel.width;

		List<RefScene> data = new List<RefScene>(Singleton<RefDataMgr>.Instance.scene.Values);
		normalSceneList.Clear();
		for (int i = 0, length = data.Count; i != length; ++i)
		{
			GameObject go = NGUITools.AddChild(normalPanel.gameObject, scenePrefab);
			go.name = "Scene_" + data[i].SceneID;
			SceneGroup group = new SceneGroup();
			group.InitGroup(go);
			go.transform.localPosition = new Vector3(offsetX, 0, 0);
			offsetX += bgWitch;
			group.SetGroupValue(data[i]);
			normalSceneList.Add(group);
		}
		// The offset is reset so the elite pages start at x 0 and line up one to one with the
		// normal pages. The two lists therefore always have the same length.
		offsetX = 0;
		eliteSceneList.Clear();
		for (int i = 0, length = data.Count; i != length; ++i)
		{
			GameObject go = NGUITools.AddChild(elitePanel.gameObject, scenePrefab);
			go.name = "Scene_" + data[i].SceneID;
			SceneGroup group = new SceneGroup();
			group.InitGroup(go.gameObject);
			go.transform.localPosition = new Vector3(offsetX, 0, 0);
			offsetX += bgWitch;
			group.SetGroupValue(data[i]);
			eliteSceneList.Add(group);
		}
	}
	#endregion

	#region Window Event
	protected override void OnPreOpen()
	{
		base.OnPreOpen();
		// Registered here and removed in OnPreClose, so star-reward replies refresh the boxes only
		// while the window is opening or open.
		Singleton<ProtolHandler>.Instance.RegisterHandler(5, 17, OnGetStarRewardResult, false);
		WinMsg.RegisterMsg(WinMsgType.UpdateTaskCount, OnUpdateTaskCount);
		WinMsg.RegisterMsg(WinMsgType.UpdateUniformItem, OnUpdateItem);
		EventDelegate.Add(Launch.OnClickReturn, OnReturn);
		BaseWindowWrapper<PlayerResourceBarWindow>.instance.SwitchWindow(ToggleWindow.Level);
		// Runs before OnOpen so every level node exists and is positioned before OnOpen centers
		// the map and RefreshSceneView reparents the selection marker.
		RefreshLevelView();
	}

	protected override void OnOpen()
	{
		base.OnOpen();
		switch (adventureType)
		{
			case AdventureType.Normal:
				// If the toggle changes value, its onChange handler runs OpenNormalLevel or
				// OpenDifficultLevel. Either way, SwitchingMap(false) below centers the current
				// mode.
				toggleNormal.value = true;
				break;
			case AdventureType.Elite:
				toggleElite.value = true;
				break;
		}
		// Assigned here and cleared in OnPreClose, so the centering callback only fires while the
		// window is open.
		normalAutoCenter.onFinished = OnSpringFinish;
		eliteAutoCenter.onFinished = OnSpringFinish;
		SwitchingMap(false);
		// Both handlers ignore their argument; they recompute the Task and Hero badges and then
		// call RefreshToggle.
		OnUpdateTaskCount(null);
		OnUpdateItem(null);
		SetTag(TagType.Cultivate, 0);
		SetTag(TagType.Equip, 0);
		buttonEquip.gameObject.SetActive(Singleton<UnlockFounctionMgr>.Instance.CheckUnlock(UnlockType.Equip));
		// Repositioning after the Equip button is shown or hidden closes the gap it would leave in
		// the function grid.
		verticalGrid.Reposition();
		toggleFunction.value = false;

	}

	protected override void OnPreClose()
	{
		base.OnPreClose();
		normalAutoCenter.onFinished = null;
		eliteAutoCenter.onFinished = null;
		Singleton<ProtolHandler>.Instance.UnregisterHandler(5, 17, OnGetStarRewardResult);
		WinMsg.UnregisterMsg(WinMsgType.UpdateTaskCount, OnUpdateTaskCount);
		WinMsg.UnregisterMsg(WinMsgType.UpdateUniformItem, OnUpdateItem);
		EventDelegate.Remove(Launch.OnClickReturn, OnReturn);
	}

	/// <summary>
	/// SetGroupValue(null) hides each level node and destroys any model preview. HideScene drops
	/// background textures and effects. Resetting preSceneIndex makes the next open re-evaluate the
	/// box toggle.
	/// </summary>
	protected override void OnClose()
	{
		base.OnClose();
		foreach (var item in levelList.Values)
		{
			item.SetGroupValue(null, AdventureType.None);
		}
		for (int i = 0; i < normalSceneList.Count; i++)
		{
			normalSceneList[i].HideScene();
		}
		for (int i = 0; i < eliteSceneList.Count; i++)
		{
			eliteSceneList[i].HideScene();
		}
		preSceneIndex = -1;
	}
	#endregion

	#region LevelView
	/// <summary>
	/// Walks LevelMgr.sceneList and creates or updates the nodes for scene i under
	/// normalSceneList[i] and eliteSceneList[i]. Only the boss level that is currently the open
	/// level of its mode gets the 3D avatar. For example, if the normal current level is a boss,
	/// that node alone is called with true.
	/// </summary>
	private void RefreshLevelView()
	{
		var scenes = Singleton<LevelMgr>.Instance.sceneList;
		int normalCurrentLevel = Singleton<LevelMgr>.Instance.GetCurrentOpenLevel(AdventureType.Normal);
		int eliteCurrentLevel = Singleton<LevelMgr>.Instance.GetCurrentOpenLevel(AdventureType.Elite);
		for (int i = 0, length = scenes.Count; i != length; ++i)
		{
			RefScene scene = scenes[i];
			for (int j = 0; j != scene.NormalLevelList.Count; ++j)
			{
				LevelGroup group = null;
				int levelID = scene.NormalLevelList[j];
				RefLevel level = RefLevel.GetRefLevel(levelID);
				if (levelList.TryGetValue(levelID, out group) == false)
				{
					// The parent is chosen only when the node is first created. Later refreshes
					// reuse the node wherever it already is.
					GameObject go = NGUITools.AddChild(normalSceneList[i].parent, levelTemplate);
					group = new LevelGroup();
					group.InitGroup(go);
					group.parent.name = "Level_" + levelID;
					levelList.Add(levelID, group);
				}
				if (levelID == normalCurrentLevel && level.LevelType == LevelType.BOSS)
                {
                    levelList[levelID].SetGroupValue(level, AdventureType.Normal, true);
                }
                else
                {
                    levelList[levelID].SetGroupValue(level, AdventureType.Normal);
                }
			}
			for (int j = 0; j != scene.DifficultLevelList.Count; ++j)
			{
				LevelGroup group = null;
				int levelID = scene.DifficultLevelList[j];
				var level = RefLevel.GetRefLevel(levelID);
				if (levelList.TryGetValue(levelID, out group) == false)
				{
					GameObject go = NGUITools.AddChild(eliteSceneList[i].parent, levelTemplate);
					group = new LevelGroup();
					group.InitGroup(go);
					group.parent.name = "Level_" + levelID;
					levelList.Add(levelID, group);
				}
                if (levelID == eliteCurrentLevel && level.LevelType == LevelType.BOSS)
                {
                    levelList[levelID].SetGroupValue(level, AdventureType.Elite, true);
                }
                else
                {
                    levelList[levelID].SetGroupValue(level, AdventureType.Elite);
                }
			}
		}
		UIWidget widget = toggleElite.GetComponent<UIWidget>();
		// The alpha is 0 or 1, not a gray tint, so both mode toggles stay invisible until elite
		// levels are available.
		float grayAlpha = Singleton<LevelMgr>.Instance.IsEliteLevelAvailable() ? 1 : 0;
		toggleNormal.GetComponent<UIWidget>().alpha = grayAlpha;
		widget.alpha = grayAlpha;
	}
	/// <summary>
	/// With _smooth false, visible scenes update at once and a spring strength of 500 snaps the
	/// map, whereas 10 gives the slow glide used by the arrow buttons. OnSpringFinish puts both
	/// strengths back to 10.
	/// </summary>
	protected void SwitchingMap(bool _smooth= true)
	{
		if(!_smooth)
		{
			OnSceneMove(null);
		}
		normalAutoCenter.springStrength = _smooth ? 10 : 500;
		eliteAutoCenter.springStrength = _smooth ? 10 : 500;
		switch (adventureType)
		{
			case AdventureType.Normal:
                // The first elite level of the first scene. If elite mode is available and that
                // level has no progress record, the elite toggle gets a guide circle and the elite
                // NPC guide opens.
                int eliteMapId = Singleton<LevelMgr>.Instance.sceneList[0].DifficultLevelList[0];
                if (Singleton<LevelMgr>.Instance.IsEliteLevelAvailable() && Singleton<LevelMgr>.Instance.GetLevelProgress(eliteMapId) == null)
                {
                    UIWidgetEffect.BeginEffect(this, "UI_GuideCircle", toggleElite.gameObject, true);
					BaseWindowWrapper<NpcGuideWindow>.instance.OpenNpcGuide("NPC_GuideElite");
                }
				// Centering completes through the spring, whose onFinished runs OnSpringFinish and
				// so refreshes the scene view.
				normalAutoCenter.CenterOn(normalSceneList[curSceneIndex].parent.transform);
				break;
			case AdventureType.Elite:
				UIWidgetEffect.StopEffect(toggleElite.gameObject);
				eliteAutoCenter.CenterOn(eliteSceneList[curSceneIndex].parent.transform);
				break;
		}
	}
	/// <summary>
	/// Re-derives curSceneIndex from whatever object the spring centered, so a manual drag that
	/// lands on another page updates the index. If no page matches, the index keeps its previous
	/// value. It then refreshes the scene view and boxes and ends the shade started by the arrow
	/// handlers.
	/// </summary>
	public void OnSpringFinish()
	{
		normalAutoCenter.springStrength = eliteAutoCenter.springStrength = 10;
		switch (adventureType)
		{
			case AdventureType.Normal:
				for(int i = 0; i < normalSceneList.Count; i++)
				{
					if(normalSceneList[i].parent == normalAutoCenter.centeredObject)
					{
						curSceneIndex = i;
						break;
					}
				}
				break;
			case AdventureType.Elite:
				for(int i = 0; i < eliteSceneList.Count; i++)
				{
					if(eliteSceneList[i].parent == eliteAutoCenter.centeredObject)
					{
						curSceneIndex = i;
						break;
					}
				}
				break;
		}
		RefreshSceneView();
		RefreshBoxWaring();
		
		UIEffectControl.Instance.ShadeNGUI(false);
	}
	
	/// <summary>
	/// SceneProgress gives the furthest reachable scene index for the mode. For example, a progress
	/// of 2 with five scenes activates pages 0–2 and deactivates pages 3 and 4.
	/// </summary>
	private void RefreshSceneView()
	{
		RefScene scene = null;
		int falgSceneIndex = Singleton<LevelMgr>.Instance.SceneProgress(adventureType);
		switch(adventureType)
		{
			case AdventureType.Normal:
				for(int i = 0; i <= falgSceneIndex; i++)
				{
					normalSceneList[i].parent.SetActive(true);
				}
				for(int i = falgSceneIndex + 1; i < normalSceneList.Count; i++)
				{
					normalSceneList[i].parent.SetActive(false);
				}
				break;
			case AdventureType.Elite:
				for(int i = 0; i <= falgSceneIndex; i++)
				{
					eliteSceneList[i].parent.SetActive(true);
				}
				for(int i = falgSceneIndex + 1; i < eliteSceneList.Count; i++)
				{
					eliteSceneList[i].parent.SetActive(false);
				}
				break;
		}
		
		scene = Singleton<LevelMgr>.Instance.sceneList[curSceneIndex];

		// Broadcasts the scene at curSceneIndex to other windows listening for LevelSelect.
		WinMsg.SendMsg(WinMsgType.LevelSelect, new System.Object[]{scene});

		int currentID = Singleton<LevelMgr>.Instance.GetCurrentOpenLevel(adventureType);
		// The marker is visible only for a current level that has a node, has no progress record
		// yet, and only while no guide is running. The reparenting below ignores the guide flag,
		// so the marker still follows the level while hidden.
		bool selectable = levelList.ContainsKey(currentID) && Singleton<LevelMgr>.Instance.GetLevelProgress(currentID) == null && !Singleton<GameGuideMgr>.Instance.inGuideID;
		selectSprite.gameObject.SetActive(selectable);
		if (levelList.ContainsKey(currentID) && Singleton<LevelMgr>.Instance.GetLevelProgress(currentID) == null)
		{
			selectSprite.transform.parent = levelList[currentID].parent.transform;
			UIPanel panel = UIPanel.Find(levelList[currentID].parent.transform);
			// When the new parent sits under a different panel, each marker sprite is removed from
			// its old panel and CreatePanel attaches it to the panel that now contains it.
			if (panel != selectSprite.panel)
			{
				var sprites = selectSprite.GetComponentsInChildren<UISprite>();
				foreach (var sprite in sprites)
				{
					sprite.panel.RemoveWidget(sprite);
					sprite.panel = null;
					sprite.CreatePanel();
				}
			}
			selectSprite.transform.localPosition = Vector3.zero;
		}
		RefreshLeftRightButton();
	}

	/// <summary>
	/// Both arrows are hidden while the function menu is expanded. Otherwise, left shows when the
	/// index is above 0, and right shows when a next scene exists whose first level in the current
	/// mode is open by progress. For example, index 0 of three scenes hides left and checks scene
	/// 1's first level.
	/// </summary>
	private void RefreshLeftRightButton()
	{
		if (!toggleFunction.value)
		{
			if (curSceneIndex <= 0)
			{
				buttonLeft.gameObject.SetActive(false);
			}
			else
			{
				buttonLeft.gameObject.SetActive(true);
			}
			int nextSceneIndex = curSceneIndex + 1;
			// Bounded by normalSceneList for both modes; the elite list is built from the same
			// data and has the same length.
			if (nextSceneIndex < normalSceneList.Count)
			{
				var nextScene = Singleton<LevelMgr>.Instance.sceneList[nextSceneIndex];
				int sampleLevel = adventureType == AdventureType.Normal ? nextScene.NormalLevelList[0] : nextScene.DifficultLevelList[0];
				RefLevel levelData = RefLevel.GetRefLevel(sampleLevel);
				if (Singleton<LevelMgr>.Instance.IsOpenLevelByProgress(levelData, false))
				{
					buttonRight.gameObject.SetActive(true);
				}
				else
				{
					buttonRight.gameObject.SetActive(false);
				}
			}
			else
			{
				buttonRight.gameObject.SetActive(false);
			}
		}
		else
		{
			buttonLeft.gameObject.SetActive(false);
			buttonRight.gameObject.SetActive(false);
		}
	}
	#endregion

	#region BoxView
	/// <summary>
	/// The star total is the star count of the last reward, so starReward must not be empty. For
	/// example, rewards at 10, 20 and 30 stars with 15 earned give a bar value of 0.5, the label
	/// "15/30", and boxes placed at one third, two thirds and the full width of the bar's
	/// foreground.
	/// </summary>
	private void RefreshBoxWaring()
	{
		SceneRewardInfo progress = Singleton<LevelMgr>.Instance.GetSceneProgress(curSceneIndex);
		List<SceneRewardInfo.RewardInfo> reward = progress.starReward;
		int curStar = progress.starAmount;
		int totleStar = reward[reward.Count - 1].star;
		rewardProgress.value = (float)curStar / (float)totleStar;
		rewardStarValue.text = string.Format("{0}/{1}", curStar, totleStar);

		for (int i = 0; i != reward.Count; ++i)
		{
			float percent = (float)reward[i].star / (float)totleStar;
			var pos = rewardBox[i].parent.transform.CulculateWidgetPercentPosition(rewardProgress.foregroundWidget, percent);
			rewardBox[i].parent.transform.localPosition = rewardBox[i].parent.transform.localPosition.SetX(pos.x);
			rewardBox[i].SetGroupValue(reward[i]);
		}
		for (int i = reward.Count; i < rewardBox.Length; ++i)
		{
			rewardBox[i].SetGroupValue(null);
		}
		boxTag.SetActive(false);

		// The box panel is opened or closed automatically only when the scene changes. Refreshes
		// on the same scene, such as after a successful reward claim, leave the player's toggle
		// choice alone.
		if(preSceneIndex != curSceneIndex)
		{
			bool waring = Singleton<LevelMgr>.Instance.GetSceneProgress(curSceneIndex).IsExistNotOpenBox();
			toggleBox.value = waring;
			RefreshEffect();

		}
		preSceneIndex = curSceneIndex;
	}

	/// <summary>
	/// Plays the box panel tween forward or back to match the toggle, then starts or stops every
	/// box effect. Boxes without reward data skip both.
	/// </summary>
	private void RefreshEffect()
	{
		boxTween.Play(toggleBox.value);
		if (!toggleBox.value)
		{
			for (int i = 0; i < rewardBox.Length; ++i)
			{
				rewardBox[i].StopEffect();
			}
		}
		else
		{
			for (int i = 0; i < rewardBox.Length; ++i)
			{
				rewardBox[i].BeginEffect();
			}
		}
	}
	#endregion

	#region EventAction
	protected void OnLeftMoveMap()
	{
		// The left arrow is active only when curSceneIndex is above 0, per RefreshLeftRightButton.
		// The shade started here is ended in OnSpringFinish.
		curSceneIndex--;
		SwitchingMap();
		UIEffectControl.Instance.ShadeNGUI();

	}

	protected void OnRightMoveMap()
	{
		curSceneIndex++;
		// The increment is undone when the scene is not open for the current mode, leaving the map
		// and shade untouched.
		if(!Singleton<LevelMgr>.Instance.IsOpenScene(curSceneIndex, adventureType))
		{
			curSceneIndex--;
			return;
		}
		SwitchingMap();
		UIEffectControl.Instance.ShadeNGUI();
	}

	protected void OpenNormalLevel()
	{
		// onChange fires on both switching on and switching off, so only the toggle that became on
		// acts.
		if (!toggleNormal.value)
			return;
		normalAlpha.PlayForward();
		eliteAlpha.PlayReverse();
		adventureType = AdventureType.Normal;
		// Jumps to the furthest scene of the newly chosen mode before snapping to it.
		SwitchLastScene();
		SwitchingMap(false);
	}

	protected void OpenDifficultLevel()
	{
		if (!toggleElite.value)
			return;
		eliteAlpha.PlayForward();
		normalAlpha.PlayReverse();
		adventureType = AdventureType.Elite;
		SwitchLastScene();
		SwitchingMap(false);
	}

	/// <summary> SceneGroup Norepeat DisplayOrHide</summary>
	private void OnSceneMove(UIPanel panel)
	{
		// The panel argument is not read, which lets SwitchingMap pass null. Every scene of the
		// inactive mode is hidden. A scene of the active mode is displayed when its x plus its
		// container's x lies within 1920 of the panel origin and the scene is open. For example, a
		// page at 2272 with its container at -1136 gives 1136 and is shown.
		if (toggleNormal.value)
		{
			for (int j = 0; j != eliteSceneList.Count; ++j)
			{
				eliteSceneList[j].HideScene();
			}
			for (int i = 0; i != normalSceneList.Count; ++i)
			{
				var scene = normalSceneList[i];
				var distance = scene.parent.transform.localPosition.x + scene.parent.transform.parent.localPosition.x;
				if (Mathf.Abs(distance) <= 1920 && Singleton<LevelMgr>.Instance.IsOpenScene(i, AdventureType.Normal, false))
				{
					normalSceneList[i].DisplayScene(AdventureType.Normal);
				}
				else
				{
					normalSceneList[i].HideScene();
				}
			}
		}
		else
		{
			for (int j = 0; j != normalSceneList.Count; ++j)
			{
				normalSceneList[j].HideScene();
			}
			for (int i = 0; i != eliteSceneList.Count; ++i)
			{
				var scene = eliteSceneList[i];
				var distance = scene.parent.transform.localPosition.x + scene.parent.transform.parent.localPosition.x;
				if (Mathf.Abs(distance) <= 1920 && Singleton<LevelMgr>.Instance.IsOpenScene(i, AdventureType.Elite, false))
				{
					eliteSceneList[i].DisplayScene(AdventureType.Elite);
				}
				else
				{
					eliteSceneList[i].HideScene();
				}
			}
		}
	}

	public void OpenRiskLevelWindow(AdventureType _firstType)
	{
		// Falls back to Normal when elite levels are unavailable. curSceneIndex is set before
		// opening so OnOpen centers on the furthest reachable scene.
		adventureType = _firstType;
		if (!Singleton<LevelMgr>.Instance.IsEliteLevelAvailable())
		{
			adventureType = AdventureType.Normal;
		}
		SwitchLastScene();
		WindowManager.Instance.OpenAndRecordAllOpen<RiskLevelsWindow>(this, BaseWindowWrapper<PlayerResourceBarWindow>.instance);
	}

	public void SwitchLastScene()
	{
		curSceneIndex = Singleton<LevelMgr>.Instance.SceneProgress(adventureType);
	}
	#endregion

	#region NetRequest
	private void OnGetStarRewardResult(RenreVio.NetworkPacket _msg)
	{
		var recvData = _msg.GetPacketData<c2g.S_ReceiveTripleStarAward.data>();
		// Only a successful claim refreshes the boxes. Because preSceneIndex already equals
		// curSceneIndex, the box toggle is not reset.
		if (recvData.success)
		{
			RefreshBoxWaring();
		}
	}
#endregion

	#region Bottom
	private void OnUpdateTaskCount(System.Object[] _objs)
	{
		// The Task badge count is the sum of reachable counts from the task manager plus main-task
		// and achievement entries.
		int taskCnt = 0;
		taskCnt += Singleton<TaskMgr>.Instance.GetReachCnt();
		taskCnt += Singleton<AchivementMgr>.Instance.GetReachCnt(TaskType.MainTask);
		taskCnt += Singleton<AchivementMgr>.Instance.GetReachCnt(TaskType.Achievement);

		SetTag(TagType.Task, taskCnt);
		RefreshToggle();
    }

    private void OnUpdateItem(System.Object[] _objs)
	{
		// The Hero badge count ranges from 0 to 3, one for each team upgrade condition that holds.
		int itemCnt = 0;
		if (Singleton<CardTeamMgr>.Instance.normalTeam.HasRuneToTeam())
		{
			++itemCnt;
		}
		if (Singleton<CardTeamMgr>.Instance.normalTeam.HasCanStarUp())
		{
			++itemCnt;
		}
		if (Singleton<CardTeamMgr>.Instance.normalTeam.HasCanQualityUp())
		{
			++itemCnt;
		}
		SetTag(TagType.Hero, itemCnt);
		RefreshToggle();
	}

	/// <summary>
	/// While the menu is collapsed, the Toggle badge reflects the sum of the other tags; for
	/// example, Task 2 plus Hero 1 gives 3 and shows the badge. Expanding the menu hides it. The
	/// arrows and guide effects are then refreshed for the new menu state.
	/// </summary>
	private void RefreshToggle()
	{
		verticalTween.Play(!toggleFunction.value);
		if (!toggleFunction.value)
		{
			int sum = 0;
			foreach (var item in tagCount)
			{
				if (item.Key == TagType.Toggle)
				{
					continue;
				}
				sum += item.Value;
			}
			SetTag(TagType.Toggle, sum);
		}
		else
		{
			SetTag(TagType.Toggle, 0);
		}
		RefreshLeftRightButton();
		RefreshEffect(toggleFunction.value);
	}

    private void RefreshEffect(bool _open)
    {
        if (_open)
        {
            // Both of the first two conditions put the guide circle on the hero button. The third
            // opens an NPC guide and circles the task button; all depend on guides not yet
            // completed.
            if(!Singleton<GameGuideMgr>.Instance.AlreadyGuide(2301) && Singleton<CardTeamMgr>.Instance.normalTeam.HasCanQualityUp())
            {
                UIWidgetEffect.BeginEffect(this, "UI_GuideCircle", buttonHero.gameObject, true);
            }
            if(!Singleton<GameGuideMgr>.Instance.AlreadyGuide(51) && Singleton<CardTeamMgr>.Instance.normalTeam.HasCanStarUp())
            {
                UIWidgetEffect.BeginEffect(this, "UI_GuideCircle", buttonHero.gameObject, true);
            }
            if (Singleton<AchivementMgr>.Instance.achieves[1008].indexState == TaskStateType.Reach && !Singleton<GameGuideMgr>.Instance.AlreadyGuide(50))
            {
                BaseWindowWrapper<NpcGuideWindow>.instance.OpenNpcGuide("NPC_131102");
                UIWidgetEffect.BeginEffect(this, "UI_GuideCircle", buttonTask.gameObject, true);
            }
        }
        else
        {
            UIWidgetEffect.StopEffect(buttonHero.gameObject);
            UIWidgetEffect.StopEffect(buttonTask.gameObject);
        }
    }
    /// <summary>
    /// Any count above zero shows the label, but its text is cleared, so the label works as a
    /// marker and the number lives only in tagCount. All five TagType keys are registered in
    /// tagLabel during init, so the lookup always finds an entry.
    /// </summary>
    public void SetTag(TagType _type, int _cnt)
	{
		bool value = _cnt > 0 ? true : false;
		tagCount[_type] = _cnt;
		tagLabel[_type].SetActive(value);
		tagLabel[_type].text = string.Empty;
	}
#endregion

#region Define
	public enum TagType
	{
		Toggle,
		Task,
		Hero,
		Equip,
		Cultivate,
	}

	/// <summary>
	/// One clickable node per level, placed by the level's configured coordinates inside its scene
	/// page.
	/// </summary>
	public class LevelGroup : UIGroup
	{
		public UISprite levelState;
		public UIGrid gridStar;
		public UISprite spriteFlag;
		public UISprite spriteFlagRed;
		public ModelPreview preview;
		public UITexture avatar;
		public UILabelEx levelNumber;

		public override void InitGroup(GameObject _parent)
		{
			base.InitGroup(_parent);
			groupButton = _parent.AddMissingComponent<UIEventTrigger>();
			levelState = _parent.GetChildControl<UISprite>("Spt_LevelState");
			gridStar = _parent.GetChildControl<UIGrid>("Grid_Star");
			spriteFlag = _parent.GetChildControl<UISprite>("Spt_Flag");
			spriteFlagRed = _parent.GetChildControl<UISprite>("Spt_FlagRed");
			avatar = _parent.GetChildControl<UITexture>("Texture_Avatar");
			levelNumber = _parent.GetChildControl<UILabelEx>("Lbl_LevelNumber");
			// A texture widget is added when the template has none. Either way it gets the same
			// fixed size, offset and depth.
			if (avatar == null)
			{
				avatar = NGUITools.AddWidget<UITexture>(_parent);
			}
			avatar.width = 360;
			avatar.height = 450;
			avatar.transform.localPosition = new Vector3(0, 96, 0);
			avatar.depth = 5;
		}

		/// <summary>
		/// A null level hides the node and clears it. A level with a progress record is shown as
		/// passed and loses its preview. Otherwise it is shown as open or locked via IsOpenLevel,
		/// and a preview is created only when _showAvatar is set. Boss levels show their name and
		/// their evaluate value as stars.
		/// </summary>
		public void SetGroupValue(RefLevel _level, AdventureType _advType, bool _showAvatar = false)
		{
			sid = _level != null ? _level.LevelID : 0;
			parent.SetActive(_level != null);
			if (_level == null)
			{
				ClearGroup();
				return;
			}
			parent.transform.localPosition = new Vector3(_level.LevelPosX, _level.LevelPosY);
			LevelProgressInfo progress = Singleton<LevelMgr>.Instance.GetLevelProgress(_level.LevelID);
			if (progress != null)
			{
				SetState((int)_level.LevelType, 2, _advType);
				ModelPreviewManager.Instance.DestroyModelPreview(preview, null, avatar);
				preview = null;
			}
			else
			{
				levelNumber.text = string.Empty;
				RefCard data = RefCard.GetCardData(_level.BossID);
                bool isOpen = Singleton<LevelMgr>.Instance.IsOpenLevel(_level);
                if (isOpen)
                {
                    SetState((int)_level.LevelType, 1, _advType);
                }
                else
                {
                    SetState((int)_level.LevelType, 0, _advType);
                }

				if (_showAvatar)
				{
					preview = ModelPreviewManager.Instance.CreateModelPreview(data, avatar);
					if (null != preview)
					{
						// Doubling the orthographic size makes the preview camera show twice the
						// area, so the model appears half as large.
						preview.camera.orthographicSize *= 2;
						preview.EnableAutoRndIdle(true, 3, 8);
					}
				}
			}
			levelNumber.SetActive(_level.LevelType == LevelType.BOSS ? true : false);
			if (_level.LevelType == LevelType.BOSS)
			{
				levelNumber.text = _level.GetName();
				SetStar(progress != null ? progress.evaluate : 0);
			}
			else if (_level.LevelType == LevelType.NORMAL)
			{
				SetStar(0);
			}

			// A passed level that is not repeatable loses its click handler. Every other level
			// opens the prepare window with its ID.
			if (progress != null && !progress.refData.Repeated)
			{
				groupButton.onClick.Clear();
			}
			else
			{
				SetOnClickCall(OpenLevel, false);
			}
		}

		protected override void ClearGroup()
		{
			base.ClearGroup();
			ModelPreviewManager.Instance.DestroyModelPreview(preview, null, avatar);
			preview = null;
			levelNumber.text = string.Empty;
		}

		/// <summary>
		/// Activates the first _starValue star children and deactivates the rest; for example, 2
		/// with three children shows two stars. A value of zero hides the grid, and the value must
		/// not exceed the child count.
		/// </summary>
		private void SetStar(int _starValue)
		{
			gridStar.gameObject.SetActive(_starValue == 0 ? false : true);
			for (int i = 0; i != _starValue; ++i)
			{
				gridStar.transform.GetChild(i).gameObject.SetActive(true);
			}
			for (int i = _starValue; i != gridStar.transform.childCount; ++i)
			{
				gridStar.transform.GetChild(i).gameObject.SetActive(false);
			}
			gridStar.repositionNow = true;
		}

		/// <summary>
		/// State 0 is locked and grays the avatar, 1 is open with a white avatar, and 2 is passed
		/// and leaves the avatar color unchanged. A passed boss shows the plain flag in normal mode
		/// or the red flag in elite mode.
		/// </summary>
		private void SetState(int _type, int _state, AdventureType _advType)
		{
			spriteFlag.gameObject.SetActive(false);
			spriteFlagRed.gameObject.SetActive(false);

			string spriteName = string.Empty;
			if (_state == 0)
			{
				if (_type == (int)LevelType.NORMAL)
				{
					spriteName = Singleton<GeneralDefine>.Instance.NormalLevelNotOpenIcon;
				}
				else if (_type == (int)LevelType.BOSS)
				{
					spriteName = Singleton<GeneralDefine>.Instance.BossLevelNotOpenIcon;
				}
				avatar.color = Color.gray;
			}
			else if (_state == 1)
			{
				if (_type == (int)LevelType.NORMAL)
				{
					spriteName = Singleton<GeneralDefine>.Instance.NormalLevelOpenIcon;
				}
				else if (_type == (int)LevelType.BOSS)
				{
					spriteName = Singleton<GeneralDefine>.Instance.BossLevelOpenIcon;
				}
				avatar.color = Color.white;
			}
			else if (_state == 2)
			{
				if (_type == (int)LevelType.NORMAL)
				{
					spriteName = Singleton<GeneralDefine>.Instance.NormalLevelPassIcon;
				}
				else if (_type == (int)LevelType.BOSS)
				{
					bool isElite = _advType == AdventureType.Elite ? true : false;
					spriteFlag.gameObject.SetActive(!isElite);
					spriteFlagRed.gameObject.SetActive(isElite);
					spriteName = Singleton<GeneralDefine>.Instance.BossLevelPassIcon;
				}
			}
			RefIcon.SetSprite(levelState, spriteName);
			levelState.MakePixelPerfect();
		}

		private void OpenLevel()
		{
			DefaultOpen.OpenLevelPrepareWindow(sid);
		}
	}
	/// <summary>
	/// One background page per scene. Its texture and effect are loaded only while the page is near
	/// view and are dropped when it is hidden.
	/// </summary>
	public class SceneGroup : UIGroup
	{
		public UIPanel scenePanel;
		public UITexture sceneBgFront;
		public GameObject eliteGo;
		private RefScene scene;

		public override void InitGroup(GameObject _parent)
		{
			base.InitGroup(_parent);
			scenePanel = _parent.GetChildControl<UIPanel>("Panel");
			sceneBgFront = _parent.GetChildControl<UITexture>("Panel/Tex_BgFront");
			eliteGo = _parent.GetChildControl<Transform>("MapLace").gameObject;
			scenePanel.sortingOrder = scenePanel.depth = -10002;
		}

		public void SetGroupValue(RefScene _scene)
		{
			sid = _scene != null ? _scene.SceneID : 0;
			if (_scene == null)
			{
				ClearGroup();
				return;
			}
			scene = _scene;
		}

		protected override void ClearGroup()
		{
			base.ClearGroup();
			sceneBgFront.mainTexture = null;
		}

		public void DisplayScene(AdventureType _type)
		{
			// Loading only when no texture is set lets repeated calls during dragging skip
			// reloading and restarting the effect. The MapLace object is still updated on every
			// call.
			if (sceneBgFront.mainTexture == null)
			{
				Material mat = Singleton<LocalAssetMgr>.Instance.Load_UIAsset<Material>(scene.SceneBg + ".mat");
				if (mat != null)
				{
					sceneBgFront.mainTexture = mat.mainTexture;
				}
				UIWidgetEffect.BeginEffect(BaseWindowWrapper<RiskLevelsWindow>.instance, scene.SceneEffect, scenePanel.gameObject, true);
			}
			eliteGo.SetActive(_type == AdventureType.Elite);
		}

		public void HideScene()
		{
			// The effect is stopped only when a texture was loaded, matching DisplayScene, which
			// starts it alongside the load.
			if (sceneBgFront.mainTexture != null)
			{
				sceneBgFront.mainTexture = null;
				UIWidgetEffect.StopEffect(scenePanel.gameObject);
			}
			eliteGo.SetActive(false);
		}
	}

	public class RewardBoxGroup : UIGroup
	{
		public UILabelEx state;
		public UILabelEx starNum;
		public UISprite box;
		private SceneRewardInfo.RewardInfo rewardData;

		public override void InitGroup(GameObject _parent)
		{
			base.InitGroup(_parent);
			groupButton = _parent.AddMissingComponent<UIEventTrigger>();
			state = _parent.GetChildControl<UILabelEx>("Lbl_State");
			starNum = _parent.GetChildControl<UILabelEx>("Lbl_StarNum");
			box = _parent.GetChildControl<UISprite>("Spt_Box");
		}

		/// <summary>
		/// NotReach uses the not-open sprite list, NotOpen the reach list and NotExist the open
		/// list, each indexed by rewardIndex. Binding ends by starting the effect for the new
		/// state.
		/// </summary>
		public void SetGroupValue(SceneRewardInfo.RewardInfo _reward)
		{
			parent.SetActive(_reward != null);
			if (_reward == null)
			{
				ClearGroup();
				return;
			}
			rewardData = _reward;
			starNum.text = "[b]" + _reward.star;
			switch (_reward.rewardState)
			{
				case SceneRewardInfo.RewardState.NotReach:
					state.text = "$Win_RiskLevels_NotReach";
					RefIcon.SetSprite(box, BaseWindowWrapper<RiskLevelsWindow>.instance.notOpenIcon[_reward.rewardIndex]);
					break;
				case SceneRewardInfo.RewardState.NotOpen:
					state.text = "$Win_RiskLevels_NotOpen";
					RefIcon.SetSprite(box, BaseWindowWrapper<RiskLevelsWindow>.instance.reachIcon[_reward.rewardIndex]);
					break;
				case SceneRewardInfo.RewardState.NotExist:
					state.text = "$Win_RiskLevels_NotExist";
					RefIcon.SetSprite(box, BaseWindowWrapper<RiskLevelsWindow>.instance.openIcon[_reward.rewardIndex]);
					break;
			}
			BeginEffect();
			EventDelegate.Set(groupButton.onClick, ViewReward);
		}
		private void ViewReward()
		{
			BaseWindowWrapper<StarRewardViewWindow>.instance.OpenRewardView(rewardData.sceneID, rewardData.star, rewardData.rewardID, (int)rewardData.rewardState);
		}

		public override void StopEffect()
		{
			if (rewardData == null)
			{
				return;
			}
			UIWidgetEffect.StopEffect(box.gameObject);
		}

		/// <summary>
		/// Only a reward in the NotOpen state plays the chest effect. The other two states stop it,
		/// and a box never given data does nothing.
		/// </summary>
		public void BeginEffect()
		{
			if (rewardData == null)
			{
				return;
			}
			switch (rewardData.rewardState)
			{
				case SceneRewardInfo.RewardState.NotReach:
				case SceneRewardInfo.RewardState.NotExist:
					UIWidgetEffect.StopEffect(box.gameObject);
					break;
				case SceneRewardInfo.RewardState.NotOpen:
					UIWidgetEffect.BeginEffect(BaseWindowWrapper<RiskLevelsWindow>.instance, "UI_Chest_1", box.gameObject, true);
					break;
			}
		}
	}
#endregion
}
