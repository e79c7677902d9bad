/*
 * Runs a crystal lottery window with eight reward slots, a pond counter, a scrolling billboard of
 * past winners, and buttons for a single draw and a ten-draw. Opening the window registers packet
 * handlers and per-frame updates, and starts a repeating request for part info every 120 seconds;
 * closing it removes the same set. A button click checks for free draws or enough crystal, then
 * sends the draw request. The result packet picks a stop slot and starts one of three effect
 * chains: the full-pond sequence, the ten-draw effect, or the spinning highlight. Every chain ends
 * in DrawResult, which re-enables the buttons and shows the rewards kept in drawReward.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using c2g;
using core.ProtoEnum;
using core;

public class ActivityCrystalDraw : ActivitySubWindow
{
	/// <summary>
	/// Static, so it is shared by every instance and survives reopening the window. Each billboard
	/// item fill reads it and then increments it.
	/// </summary>
	public static int scrollValue = 0;

	private UILabelEx time;

	private GameObject pondGo;
	private UILabelEx pondCount;
	/// <summary>
	/// Holds the pond value last shown, so RefreshCrystalDraw can animate from the old value to the
	/// new one.
	/// </summary>
	private int pond = 0;
	private UILabelEx lastWinner;
	private UIWrapContent broadcast;
	private UIScrollView scorllNews;

	private UIButton changeTen;
	private UIToggle toggleTen;

	private UIButton once;
	private UIButton tenTimes;
	private UILabelEx oncePrice;
	private UILabelEx tenPrice;
	private UILabelEx freeTimes;

	/// <summary>
	/// Eight slots, matching the drawStep % 8 indexing in DrawRun.
	/// </summary>
	private DrawItemGroup[] drawItemView = new DrawItemGroup[8];

	/// <summary>
	/// Counts highlight steps during a spin. At the end it is reset to stopPosition, so the next
	/// spin starts from the slot where the last one stopped.
	/// </summary>
	private int drawStep = 1;
	/// <summary>
	/// Used two ways: TickAndCheck compares it with drawStep, and GetDrawResultGrid looks it up as
	/// a drawGrid number.
	/// </summary>
	private int stopPosition = 1;

	/// <summary>
	/// Multiplies the 0.05-second wait between highlights, so a larger value means a slower spin.
	/// </summary>
	private float easeSpeed = 10;

	private List<RewardStruct> drawReward = new List<RewardStruct>();

	protected override void OnInitUIControlLogic()
	{
		base.OnInitUIControlLogic();

		time = uiPrefab.GetChildControl<UILabelEx>("Lbl_Time");

		pondGo = uiPrefab.GetChildControl<Transform>("Spt_JCBG").gameObject;
		pondCount = uiPrefab.GetChildControl<UILabelEx>("Lbl_Crystal");
		pond = 0;
		pondCount.text = "0";
		lastWinner = uiPrefab.GetChildControl<UILabelEx>("Lbl_Name");
		broadcast = uiPrefab.GetChildControl<UIWrapContent>("UISv_Live/Panel/UIGrid");
		broadcast.updateItem = OnUpdateBillboard;
		scorllNews = uiPrefab.GetChildControl<UIScrollView>("UISv_Live/Panel");

		changeTen = uiPrefab.GetChildControl<UIButton>("Tge_High");
		// The high toggle is the same control as toggleTen; clicking it plays an effect on the
		// single-draw button.
		EventDelegate.Add(changeTen.onClick, delegate ()
		{
			UINormalEffect.BeginEffect (this, "UI_Treasure_1", once.gameObject, 0f, 0f, true);
		});
		toggleTen = uiPrefab.GetChildControl<UIToggle>("Tge_High");
		// Switching between single and ten-draw recomputes the ready glow for the matching cost.
		EventDelegate.Add(toggleTen.onChange, CheckCrystalEnough);

		once = uiPrefab.GetChildControl<UIButton>("Btn_Go");
		tenTimes = uiPrefab.GetChildControl<UIButton>("Btn_GoTen");
		EventDelegate.Add(once.onClick, DrawOnce);
		EventDelegate.Add(tenTimes.onClick, DrawTenTimes);
		oncePrice = uiPrefab.GetChildControl<UILabelEx>("Btn_Go/Lbl_Cost");
		tenPrice = uiPrefab.GetChildControl<UILabelEx>("Btn_GoTen/Lbl_Cost");
		freeTimes = uiPrefab.GetChildControl<UILabelEx>("Btn_Go/Lbl_Free");

		// Child paths Reward1 to Reward8 map to array indices 0 to 7.
		for (int i = 0; i < drawItemView.Length; i++)
		{
			drawItemView[i] = new DrawItemGroup();
			string path = string.Format("Texture_Bg/Panel/Reward{0}", i + 1);
			drawItemView[i].InitGroup(uiPrefab.GetChildControl<Transform>(path).gameObject);
		}

		rewardPanel = uiPrefab.GetChildControl<UIPanel>("Texture_Bg/Panel");

		subUIPanels.Add(uiPrefab.GetChildControl<UIPanel>("UISv_Live/Panel"));
		subUIPanels.Add(rewardPanel);
	}

	protected override void OnPreOpen()
	{
		base.OnPreOpen();

		// The handlers stay active only while the window is open. OnPreClose unregisters these
		// same three, and two packet kinds share RefreshCrystalDraw.
		PluginSingleton<ProtolHandler>.Instance.RegisterHandler(12, 170, RefreshCrystalDraw);
		PluginSingleton<ProtolHandler>.Instance.RegisterHandler(12, 171, CrystalDrawResult);
		PluginSingleton<ProtolHandler>.Instance.RegisterHandler(12, 172, RefreshCrystalDraw);
		WinMsg.RegisterMsg(WinMsgType.CrystalDrawHistory, OnUpdateItem);

		EventDelegate.Add(WindowManager.Instance.onUpdate, MoveScrollNews);
		EventDelegate.Add(WindowManager.Instance.onUpdate, RefreshTime);

		if (PluginSingleton<ActivityMgr>.Instance.CheckHasActivityTODO (eActivityType.eAT_CrystalDraw)) {
			PluginSingleton<ActivityMgr>.Instance.Send_OpenActivityPanel (1031);
		}
		PluginSingleton<ActivityMgr>.Instance.Send_C0aac_CrystalDrawPartInfo ();
		// Repeating named timer; OnPreClose stops it by the same name.
		TimerCallBack.StartTimer ("CrystalDrawPartInfo", 120f, true, true, PluginSingleton<ActivityMgr>.Instance.Send_C0aac_CrystalDrawPartInfo);
	}

	protected override void OnPreClose()
	{
		base.OnPreClose();

		TimerCallBack.StopTimer ("CrystalDrawPartInfo");
		PluginSingleton<ProtolHandler>.Instance.UnregisterHandler(12, 170, RefreshCrystalDraw);
		PluginSingleton<ProtolHandler>.Instance.UnregisterHandler(12, 171, CrystalDrawResult);
		PluginSingleton<ProtolHandler>.Instance.UnregisterHandler(12, 172, RefreshCrystalDraw);
		WinMsg.UnregisterMsg(WinMsgType.CrystalDrawHistory, OnUpdateItem);

		EventDelegate.Remove(WindowManager.Instance.onUpdate, MoveScrollNews);
		EventDelegate.Remove(WindowManager.Instance.onUpdate, RefreshTime);
	}

	protected override void Refresh()
	{
		base.Refresh ();

		once.isEnabled = true;
		tenTimes.isEnabled = true;

		var crystalDrawInfo = PluginSingleton<ActivityMgr>.Instance.crystalDrawInfo;
		pondCount.text = crystalDrawInfo.pond.ToString();
		pondCount.gameObject.SetActive (PluginSingleton<VersionMgr> .Instance.crystalDrawPondOpen);
		lastWinner.text = crystalDrawInfo.lastWinner;
		oncePrice.gameObject.SetActive (crystalDrawInfo.freeDrawNum <= 0);
		freeTimes.gameObject.SetActive (crystalDrawInfo.freeDrawNum > 0);
		freeTimes.text = crystalDrawInfo.freeDrawNum.ToString();
		// Bounded by the server list; any slot without a list entry keeps its previous contents.
		for (int i = 0, max = crystalDrawInfo.drawItemList.Count; i < max; i++)
		{
			var drawItem = crystalDrawInfo.drawItemList[i];
			drawItemView[i].SetGroupValue(drawItem.reward, false);
			drawItemView[i].SetDrawGrid(drawItem.grid);
			drawItemView[i].UseItemTips(UIWidget.Pivot.Left);
			drawItemView[i].SetRareEffect(this);
		}

		// Called with null to refresh prices and the glow; the argument is not read.
		OnUpdateItem(null);
	}

	private void RefreshTime()
	{
		time.text = TimeUtil.GetActivityTime(PluginSingleton<ActivityMgr>.Instance.crystalDrawInfo.endTime);
	}

	private void MoveScrollNews()
	{
		// Scrolls the billboard up 50 units per second using NGUI real time.
		scorllNews.MoveRelative (new Vector3 (0, 50f * RealTime.deltaTime, 0));
	}

	private void OnUpdateBillboard(GameObject go, int index)
	{
		var crystalDrawInfo = PluginSingleton<ActivityMgr>.Instance.crystalDrawInfo;
		int count = crystalDrawInfo.awardedList.Count;
		if (count > 0)
		{
			// The modulo wraps the shared counter. For example, with 3 awarded entries and
			// scrollValue 7, entry 1 is shown, and the next fill shows entry 2.
			var drawAward = crystalDrawInfo.awardedList [scrollValue % count];
			// gridNo is used directly as an index into drawItemList.
			var drawItem = crystalDrawInfo.drawItemList [drawAward.gridNo];
			go.GetComponent<UILabelEx>().text = GameMessage .GetLang("CrystalDrawAwarded", 
				drawAward.name.FormatColorString("[00FF00]"),
				(drawItem.reward.itemName.FormatColorString(PluginSingleton<GeneralDefine>.Instance.GetQualityColorString(drawItem.reward.quality))));
		}
		else
			go.GetComponent<UILabelEx>().text = string.Empty;
		scrollValue++;
	}

	private void DrawOnce()
	{
		// A free draw skips the crystal balance check entirely.
		if (PluginSingleton<ActivityMgr>.Instance.crystalDrawInfo.freeDrawNum > 0)
		{
			PluginSingleton<ActivityMgr>.Instance.Send_C0cab_CrystalDraw(false);
			return;
		}
		if (Singleton<PlayerInforMgr>.Instance.CheckCurrency(PrizeType.Crystal, PluginSingleton<ActivityMgr>.Instance.crystalDrawInfo.onceCrystalConsume, true))
		{
			PluginSingleton<ActivityMgr>.Instance.Send_C0cab_CrystalDraw(false);
		}
	}

	private void DrawTenTimes()
	{
		if (Singleton<PlayerInforMgr>.Instance.CheckCurrency(PrizeType.Crystal, PluginSingleton<ActivityMgr>.Instance.crystalDrawInfo.tenCrystalConsume, true))
		{
			PluginSingleton<ActivityMgr>.Instance.Send_C0cab_CrystalDraw(true);
		}
	}

	/// <summary>
	/// Reached only after a single draw that did not hit the full-pond grid.
	/// </summary>
	private void BeginRotate()
	{
		easeSpeed = PluginSingleton<GeneralDefine>.Instance.BeginRotateSpeed;
		once.isEnabled = false;
		tenTimes.isEnabled = false;

		UIEffectControl.Instance.ShadeNGUI(true);
		uiWindow.StartCoroutine(DrawRun());
	}

	private IEnumerator DrawRun()
	{
		// A do-while, so at least one slot is highlighted before the stop check.
		do
		{
			yield return new WaitForSeconds(0.05f * easeSpeed);

			int index = drawStep % 8;
			drawItemView[index].toggleView.value = true;
		} while(!TickAndCheck());

		// One last pause on the final slot before the rewards appear.
		yield return new WaitForSeconds(0.05f * easeSpeed);
		DrawResult();
	}

	private bool TickAndCheck()
	{
		// Example with RotateCount 3, SlowCount 2 and stopPosition 5. Below step 21 the wait
		// shrinks toward the fastest limit; from 21 to 28 it grows toward the slowest; at 29 the
		// loop ends on index 29 % 8 = 5.
		if (drawStep >= PluginSingleton<GeneralDefine>.Instance.RotateCount * 8 + stopPosition)
		{
			// Resetting here, not to 1, makes the next spin continue from the result slot.
			drawStep = stopPosition;
			return true;
		}
		if (drawStep >= PluginSingleton<GeneralDefine>.Instance.SlowCount * 8 + stopPosition)
		{
			// Adding to easeSpeed lengthens each wait, so the highlight slows down near the stop.
			easeSpeed += PluginSingleton<GeneralDefine>.Instance.SpeedUpSpeed;
			if (easeSpeed >= PluginSingleton<GeneralDefine>.Instance.SlowestRotateSpeed)
			{
				easeSpeed = PluginSingleton<GeneralDefine>.Instance.SlowestRotateSpeed;
			}
		}
		else
		{
			// Before the slow phase the wait shrinks every step, clamped at FastestRotateSpeed.
			easeSpeed -= PluginSingleton<GeneralDefine>.Instance.SlowDownSpeed;
			if (easeSpeed <= PluginSingleton<GeneralDefine>.Instance.FastestRotateSpeed)
			{
				easeSpeed = PluginSingleton<GeneralDefine>.Instance.FastestRotateSpeed;
			}
		}
		drawStep ++;
		return false;
	}

	/// <summary>
	/// Shared end point of the spin, ten-draw and full-pond chains. It clears the shade, unlocks
	/// the buttons, shows the rewards and asks for fresh part info.
	/// </summary>
	private void DrawResult()
	{
		UIEffectControl.Instance.ShadeNGUI(false);
		once.isEnabled = true;
		tenTimes.isEnabled = true;


		BaseWindowWrapper<GetRewardWindow>.Open();
		BaseWindowWrapper<GetRewardWindow>.instance.SetData(drawReward);
		PluginSingleton<ActivityMgr>.Instance.Send_C0aac_CrystalDrawPartInfo();

		CheckCrystalEnough();
	}

	/// <summary>
	/// Three chained effects: one on the reward panel, then a path from the winning slot to the
	/// pond, then one on the pond. Each starts the next through OnFinished, and the last calls
	/// DrawResult.
	/// </summary>
	private void FullPondEffectFirst()
	{
		UIEffectControl.Instance.ShadeNGUI(true);
		var normalEffect = UINormalEffect.BeginEffect (this, "UI_Treasure_3", rewardPanel.gameObject);
		EventDelegate.Add (normalEffect.OnFinished, FullPondEffectMiddle);
	}

	private void FullPondEffectMiddle()
	{
		// Finds the slot whose drawGrid equals stopPosition; the path starts at its parent.
		var grid = GetDrawResultGrid(stopPosition).parent;
		Vector3[] path = new Vector3[]
		{
			grid.transform.position,
			pondGo.transform.position
		};
		var pathEffect = UIPathEffect.BeginEffect(this, "UI_Treasure_4", grid, iTween.Hash(
			"path", path,
			"time", 0.25f
		));
		EventDelegate.Add (pathEffect.OnFinished, FullPondEffectEnd);
	}

	private void FullPondEffectEnd()
	{
		var normalEffect = UINormalEffect.BeginEffect (this, "UI_Treasure_5", pondGo);
		EventDelegate.Add (normalEffect.OnFinished, DrawResult);
	}

	/// <summary>
	/// Linear search by drawGrid; returns null if no slot carries that grid number.
	/// </summary>
	DrawItemGroup GetDrawResultGrid(int _grid)
	{
		for (int i = 0; i < drawItemView.Length; i++)
		{
			if (drawItemView[i].drawGrid == _grid)
				return drawItemView[i];
		}
		return null;
	}

	void CheckCrystalEnough()
	{
		var crystalDrawInfo = PluginSingleton<ActivityMgr>.Instance.crystalDrawInfo;
		bool canDraw = false;
		// The toggle decides which cost is checked; free draws count only for a single draw.
		if (toggleTen.value)
		{
			canDraw = Singleton<PlayerInforMgr>.Instance.CheckConsumeCrystal(crystalDrawInfo.tenCrystalConsume, false);
		}
		else
		{
			canDraw = crystalDrawInfo.freeDrawNum > 0 || Singleton<PlayerInforMgr>.Instance.CheckConsumeCrystal(crystalDrawInfo.onceCrystalConsume, false);
		}
		if (canDraw)
		{
			// Resets the rotation of the glow effect to zero.
			UIWidgetEffect.BeginEffect(this, "UI_Universalbutton_3", once.gameObject).transform.eulerAngles = Vector3.zero;
		}
		else
		{
			UIWidgetEffect.StopEffect(once.gameObject);
		}
	}

	private void OnUpdateItem(object[] _objs)
	{
		var crystalDrawInfo = PluginSingleton<ActivityMgr>.Instance.crystalDrawInfo;
		oncePrice.text = crystalDrawInfo.onceCrystalConsume.ToString();
		// Red when the balance is below the cost. For example, 90 crystal against a cost of 100
		// shows red.
		oncePrice.color = Singleton<PlayerInforMgr>.Instance.playerInfo.crystal >= crystalDrawInfo.onceCrystalConsume ? Color.white : Color.red;
		tenPrice.text = crystalDrawInfo.tenCrystalConsume.ToString();
		tenPrice.color = Singleton<PlayerInforMgr>.Instance.playerInfo.crystal >= crystalDrawInfo.tenCrystalConsume ? Color.white : Color.red;
		CheckCrystalEnough();
	}

	private void RefreshCrystalDraw(RenreVio.NetworkPacket _msg)
	{
		var crystalDrawInfo = PluginSingleton<ActivityMgr>.Instance.crystalDrawInfo;
		// Arguments are evaluated left to right, so the old pond value is passed as the start
		// before the assignment stores the new value for the next update.
		UIGrowthValue.Begin(pondCount, pond, pond = crystalDrawInfo.pond, 15f, LabelType.Type_DivineNumber);
		lastWinner.text = crystalDrawInfo.lastWinner;
		oncePrice.gameObject.SetActive (crystalDrawInfo.freeDrawNum <= 0);
		freeTimes.gameObject.SetActive (crystalDrawInfo.freeDrawNum > 0);
		freeTimes.text = crystalDrawInfo.freeDrawNum.ToString();
	}

	void CrystalDrawResult(RenreVio.NetworkPacket _msg)
	{
		c2g.S_CrystalDraw.data data = _msg.GetPacketData<c2g.S_CrystalDraw.data>();
		if (data.ret == GeneralErrorResult.SUCCESS)
		{
			var crystalDrawInfo = PluginSingleton<ActivityMgr>.Instance.crystalDrawInfo;
			// The buttons stay locked until DrawResult runs at the end of whichever chain is
			// started below.
			once.isEnabled = false;
			tenTimes.isEnabled = false;

			int fullPondGrid = crystalDrawInfo.GetFullPondGrid();
			// A full-pond hit takes precedence over the single or ten-draw choice.
			bool hasFullPondGrid = data.gridNos.Contains(fullPondGrid);

			if (hasFullPondGrid)
			{
				stopPosition = fullPondGrid;
				FullPondEffectFirst();
			}
			else
			{
				// Only the first grid number decides where a spin stops.
				stopPosition = data.gridNos[0];
				if (data.isTen)
				{
					UIEffectControl.Instance.ShadeNGUI(true);
					var normalEffect = UINormalEffect.BeginEffect(
						this, "UI_Treasure_6", rewardPanel.gameObject);
					EventDelegate.Add(normalEffect.OnFinished, DrawResult);
				}
				else
				{
					var normalEffect = UINormalEffect.BeginEffect(
						this, "UI_Treasure_2", pondGo);
					EventDelegate.Add(normalEffect.OnFinished, BeginRotate);
				}
			}
			// Uses the free-draw count from this packet, not the stored info, to switch between
			// the price label and the free label.
			freeTimes.text = data.freeNum.ToString();
			oncePrice.gameObject.SetActive (data.freeNum <= 0);
			freeTimes.gameObject.SetActive (data.freeNum > 0);

			// DrawResult later passes this list to the reward window.
			drawReward = RefReward.GetRewardList(data.awards);
			// Removes the ready glow; DrawResult shows it again through CheckCrystalEnough.
			UIWidgetEffect.StopEffect(once.gameObject);
		}
		else
		{
			// On failure the result code is shown as text and the buttons are left as they were.
			GameMessage.ShowMessage(data.ret.ToString());
		}
	}
}
