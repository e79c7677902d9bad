/*
 * Widgets for a single stronghold. BaseStronghold stores the StrongHoldInfo and its ID, hides the
 * widget when there is no stronghold, and turns a click into a message or server request. Which
 * one depends on the war stage, the stronghold's state, and whether the player's guild owns it or
 * signed up for it. UIFastStronghold renders a quick-view row and gives it a name usable as a sort
 * key. UIStrongholdGroup renders a map point with icons, state sprite, reward, challenger panel
 * and a looping effect. SetGroupValue must run before Refresh, because Refresh reads the stored
 * info.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

using _ProtoType = core.ProtoEnum;
using _ClientProto = c2g;
public class BaseStronghold : UIGroup
{
	protected StrongHoldInfo strongHoldInfo;
	
	public override void InitGroup(GameObject _parent)
	{
		base.InitGroup(_parent);
	}
	
	public void SetGroupValue(StrongHoldInfo _data)
	{
		// sid is 0 when either the info or its strongHold is null, and the widget is hidden in
		// that case. For example, a stronghold with ID 7 gives sid 7 and an active parent.
		sid = _data != null && _data.strongHold != null ? _data.strongHold.ID : 0;
		parent.SetActive(sid != 0);
		
		// Stored before the null check, so a null call still replaces the old reference before
		// ClearGroup runs.
		strongHoldInfo = _data;
		if(_data == null || _data.strongHold == null)
		{
			ClearGroup();
			return;
		}
		
		Refresh();
	}
	
	/// <summary>
	/// Empty in the base class. Subclasses draw the widget here, and
	/// GuildWarWindow.UpdateStrongHold calls it directly to redraw one stronghold.
	/// </summary>
	public virtual void Refresh()
	{
	}

	protected void ViewStrongHold()
	{
		// In the Pause state clicking does nothing.
		switch(GuildWarMgr.Instance.guildWarInfo.state)
		{
		case GuildWarState.Close:
			GameMessage.ShowMessage("$GuildWar_Time3");
			break;
		case GuildWarState.Plunder:
			ViewStrongHoldInPlunder();
			break;
		case GuildWarState.Garrison:
			ViewStrongHoldInGarrison();
			break;
		case GuildWarState.Pause:
			break;
		}
	}

	protected void ViewStrongHoldInPlunder()
	{
		// Time left in the current stage. Under three minutes, including a stage already past due
		// (a negative span), clicks only show the calculating message. For example, 2.5 minutes
		// left blocks entry and 10 minutes allows it.
		TimeSpan time = GuildWarMgr.Instance.guildWarInfo.stageDueTime.Subtract(System.DateTime.Now);
		int curGuildId = GuildMgr.Instance.guildInfo.sid;
		if(strongHoldInfo.state == StrongHoldState.Empty)
		{
			if(time.TotalMinutes < 3)
			{
				GameMessage.ShowMessage("GuildWar_Calculate");
			}
			else if(strongHoldInfo.signGuildList.Count <= 0 || strongHoldInfo.signGuildList.Contains(GuildMgr.Instance.guildInfo.sid))
			{
				GuildWarMgr.Instance.Send_EnterPlunderPrepare(sid);
			}
			else
			{
				GameMessage.ShowMessage("Stronghold_NotSignup");
			}
		}
		else if(strongHoldInfo.state == StrongHoldState.Taken2)
		{
			GameMessage.ShowMessage("Stronghold_Token2");
		}
		else if(strongHoldInfo.guildID == curGuildId)
		{
			// For the owner, this requests the garrison team and opens the defend window at once,
			// without waiting for the reply.
			GuildWarMgr.Instance.Send_QueryPointTeam(sid);
			GuildWarDefendWindow.instance.OpenPointTeamWindow(sid);
		}
		else if(strongHoldInfo.signGuildList.Contains(curGuildId))
		{
			// A signed-up guild can challenge only while the stronghold is Taken. Other states give
			// no feedback.
			if(strongHoldInfo.state == StrongHoldState.Taken)
			{
				if(time.TotalMinutes < 3)
				{
					GameMessage.ShowMessage("GuildWar_Calculate");
				}
				else if(DailyRefreshValueMgr.Instance.GetDailyRefreshValue(DailyRefresh_ValueType.GuildWarChallenge) < 
				        PluginSingleton<GeneralDefine>.Instance.GuildWarDailyChallengeCount)
				{
					GuildWarMgr.Instance.Send_EnterPlunderPrepare(sid);
				}
				else
				{
					GameMessage.ShowMessage("TimesOut");
				}
			}
		}
		else
		{
			GameMessage.ShowMessage("Stronghold_NotSignup");
		}
	}

	protected void ViewStrongHoldInGarrison()
	{
		// A guildID of zero or less counts as unowned here.
		if(strongHoldInfo.guildID <= 0)
		{
			GameMessage.ShowMessage("Stronghold_Empty");
		}
		else if(strongHoldInfo.guildID == GuildMgr.Instance.guildInfo.sid)
		{
			GuildWarMgr.Instance.Send_QueryPointTeam(sid);
			GuildWarDefendWindow.instance.OpenPointTeamWindow(sid);
		}
		else
		{
			// For another guild's stronghold, this only sends a signup info request and opens
			// nothing locally.
			GuildWarMgr.Instance.Send_GuildPointSignupInfo(sid);
		}
	}
}

public class UIFastStronghold : BaseStronghold
{
	protected UILabelEx strongholdName;
	protected UILabelEx guildName;
	
	public override void InitGroup(GameObject _parent)
	{
		base.InitGroup(_parent);
		
		// Adds a UIEventTrigger if one is missing so the row itself is clickable. The stronghold
		// name label sits on the row object and the guild label on a child.
		groupButton = NGUITools.AddMissingComponent<UIEventTrigger>(_parent);
		strongholdName = _parent.GetComponent<UILabelEx>();
		guildName = _parent.GetChildControl<UILabelEx>("Lbl_Name");
	}
	
	public override void Refresh()
	{
		// Builds the name from (int.MaxValue - quality) and the id, each formatted with D4.
		// Quality 3 and id 12 give 2147483644 followed by 0012. A higher quality yields a smaller
		// prefix, so name order puts higher quality first.
		parent.name = (int.MaxValue - (int)strongHoldInfo.strongHold.Quality).ToString("D4") + strongHoldInfo.id.ToString("D4");

		if(strongHoldInfo.state == StrongHoldState.Empty)
		{
			strongholdName.text = strongHoldInfo.strongHold.GetName();
		}
		else if(strongHoldInfo.guildID == GuildMgr.Instance.guildInfo.sid)
		{
			// Own-guild rows append the garrison count over the quality's defender capacity. For
			// example, 2 of 5 gives (2/5).
			strongholdName.text = strongHoldInfo.strongHold.GetName() + string.Format("({0}/{1})", strongHoldInfo.garrisonCount, strongHoldInfo.strongHoldQuality.DefenderCount);
		}
		else
		{
			strongholdName.text = strongHoldInfo.strongHold.GetName();
			// The Lbl_Name child may be absent on a row, so the label is checked before use.
			if(guildName != null)
			{
				guildName.text = strongHoldInfo.ownerGuildName;
			}
		}

		EventDelegate.Add(groupButton.onClick, ViewStrongHold);
	}
}

public class UIStrongholdGroup : BaseStronghold
{
	protected UILabelEx pointName;
	protected UISprite pointIcon;
	protected UISprite underIcon;
	protected UISprite pointState;
	protected UILabelEx showCount;
	protected TweenPosition tween;

	protected GameObject fighting;
	protected GameObject free;

	protected GameObject selfFlag;
	protected UISprite rewardIcon;
	protected UILabelEx rewardCount;

	protected UILabelEx fighterName;
	protected UILabelEx fighterLevel;
	protected UISprite fighterIcon;

	public UIEffect effect;
	public override void InitGroup(GameObject _parent)
	{
		base.InitGroup(_parent);

		groupButton = NGUITools.AddMissingComponent<UIEventTrigger>(_parent);
		pointName = _parent.GetChildControl<UILabelEx>("Lbl_Name");
		pointIcon = _parent.GetChildControl<UISprite>("Spt_Icon");
		underIcon = _parent.GetChildControl<UISprite>("Spt_Bg");
		pointState = _parent.GetChildControl<UISprite>("Container_Free/Spt_State");
		showCount = _parent.GetChildControl<UILabelEx>("Lbl_Count");
		tween = _parent.GetChildControl<TweenPosition>("Spt_Icon");

		fighting = _parent.GetChildControl<Transform>("Container_Fighting").gameObject;
		free = _parent.GetChildControl<Transform>("Container_Free").gameObject;
		selfFlag = _parent.GetChildControl<Transform>("Container_Free/Spt_Flag").gameObject;
		rewardIcon = _parent.GetChildControl<UISprite>("Container_Free/Lbl_Reward/Spt_Icon");
		rewardCount = _parent.GetChildControl<UILabelEx>("Container_Free/Lbl_Reward");

		fighterName = _parent.GetChildControl<UILabelEx>("Container_Fighting/Lbl_GuildName");
		fighterLevel = _parent.GetChildControl<UILabelEx>("Container_Fighting/Lbl_Level");
		fighterIcon = _parent.GetChildControl<UISprite>("Container_Fighting/Spt_Player");
	}

	public override void Refresh()
	{
		if(strongHoldInfo == null || strongHoldInfo.strongHold == null)
			return;

		RefIcon.SetSprite(pointIcon, strongHoldInfo.strongHold.Icon);
		RefIcon.SetSprite(underIcon, strongHoldInfo.strongHold.UnderIcon);

		RefreshState();

		List<RewardStruct> rewardList = RefReward.GetRewardList(strongHoldInfo.strongHoldQuality.RewardID);
		// Only the first reward is shown, because the loop breaks after one pass. An empty list
		// leaves the previous icon and count.
		for(int i=0; i<rewardList.Count; i++)
		{
			RewardStruct reward = rewardList[i];
			RefIcon.SetSprite(rewardIcon, RefUniformItem.GetItemIconID((PrizeType)reward.ItemType, reward.ItemID));
			rewardCount.text = reward.count.ToString();
			break;
		}

		EventDelegate.Add(groupButton.onClick, ViewStrongHold);

		// The map position comes from the stronghold's XPos and YPos, in strongholdRoot's local
		// space.
		parent.transform.localPosition = new Vector2(strongHoldInfo.strongHold.XPos, strongHoldInfo.strongHold.YPos);

		// No tween or effect while the war is closed or the stronghold is preparing or fighting.
		// effect is cleared so GuildWarWindow.ScaleWindowBg skips this widget.
		if(GuildWarMgr.Instance.guildWarInfo.state == GuildWarState.Close ||
		   strongHoldInfo.state == StrongHoldState.FightReady ||
		   strongHoldInfo.state == StrongHoldState.Fighting)

		{
			tween.enabled = false;
			UIWidgetEffect.StopEffect(parent);
			effect = null;
		}
		else
		{
			tween.enabled = true;
			effect = UIWidgetEffect.BeginEffect(BaseWindowWrapper<GuildWarWindow>.instance, "UI_Stronghold", parent, true);
			// The new effect is scaled to the stronghold root's current scale, so it matches a map
			// that ScaleWindowBg may already have scaled.
			effect.ScaleEffect(parent.transform.parent.localScale.x);
		}
	}

	void RefreshState()
	{
		switch(GuildWarMgr.Instance.guildWarInfo.state)
		{
		case GuildWarState.Plunder:
		// The Pause state reuses the Plunder layout.
		case GuildWarState.Pause:
			RefreshStateInPlunder();
			break;
		case GuildWarState.Garrison:
			RefreshStateInGarrison();
			break;
		case GuildWarState.Close:
			// The Closed layout shows only the free panel, with no own-guild flag, no state sprite
			// and no count.
			fighting.SetActive(false);
			free.SetActive(true);
			selfFlag.SetActive(false);
			RefIcon.SetSprite(pointState, string.Empty);
			showCount.gameObject.SetActive(false);
			break;
		}
	}

	void RefreshStateInPlunder()
	{
		bool isPointSignup = strongHoldInfo.signGuildList.Contains(GuildMgr.Instance.guildInfo.sid);
		bool isMeOwnPoint = strongHoldInfo.guildID == GuildMgr.Instance.guildInfo.sid;
		
		string stateName = string.Empty;
		// State sprite rules. Empty shows Able when open to the player's guild and Fighting
		// otherwise. Taken2 shows End for everyone. A signed-up guild sees Able on Taken. An
		// unrelated guild sees Fighting on anything but Taken2. The owner on a non-Taken2 state,
		// or a signed-up guild on other states, gets an empty sprite.
		if(strongHoldInfo.state == StrongHoldState.Empty)
		{
			if(strongHoldInfo.signGuildList.Count <= 0 || strongHoldInfo.signGuildList.Contains(GuildMgr.Instance.guildInfo.sid))
			{
				stateName = "GuildWarHold_Able";
			}
			else
			{
				stateName = "GuildWarHold_Fighting";
			}
		}
		else if(isMeOwnPoint)
		{
			if(strongHoldInfo.state == StrongHoldState.Taken2)
			{
				stateName = "GuildWarHold_End";
			}
		}
		else if(isPointSignup)
		{
			if(strongHoldInfo.state == StrongHoldState.Taken)
			{
					stateName = "GuildWarHold_Able";
			}
			else if(strongHoldInfo.state == StrongHoldState.Taken2)
			{
				stateName = "GuildWarHold_End";
			}
		}
		else
		{
			if(strongHoldInfo.state == StrongHoldState.Taken2)
			{
				stateName = "GuildWarHold_End";
			}
			else
			{
				stateName = "GuildWarHold_Fighting";
			}
		}
		
		RefIcon.SetSprite(pointState, stateName);
		
		// Owned points show the owner guild's name, and unowned ones show the stronghold name.
		pointName.text = strongHoldInfo.guildID > 0 ? strongHoldInfo.ownerGuildName : strongHoldInfo.strongHold.GetName();
		
		// Both FightReady and Fighting count as fighting. The challenger panel replaces the free panel.
		bool isBattle = strongHoldInfo.state == StrongHoldState.Fighting || strongHoldInfo.state == StrongHoldState.FightReady;
		fighting.SetActive(isBattle);
		free.SetActive(!isBattle);
		showCount.gameObject.SetActive(false);
		// The own-guild flag is hidden on Empty strongholds even when guildID matches.
		selfFlag.SetActive(isMeOwnPoint && strongHoldInfo.state != StrongHoldState.Empty);
		
		if(isBattle)
		{
			// Missing challenger data in a battle state is logged, and the fighter labels keep
			// their previous text.
			if(strongHoldInfo.challenger == null)
			{
				Debug.LogError("战斗状态但是没有挑战者信息,  服务端数据有问题");
				return;
			}

			fighterName.text = strongHoldInfo.challenger.guildName + ":" + strongHoldInfo.challenger.name;
			fighterLevel.text = strongHoldInfo.challenger.teamLevel.ToString();
			RefIcon.SetSprite(fighterIcon, strongHoldInfo.challenger.icon);
		}
	}

	void RefreshStateInGarrison()
	{
		bool isSelfGuildOwn = strongHoldInfo.guildID == GuildMgr.Instance.guildInfo.sid;

		fighting.SetActive(false);
		free.SetActive(true);

		// The count label is shown only for owned points. The owner sees the garrison against
		// defender capacity. Another guild's point shows signups against the quality's signup
		// capacity, always in white.
		showCount.gameObject.SetActive(strongHoldInfo.guildID != 0);
		if(strongHoldInfo.guildID == 0)
		{
			pointName.text = strongHoldInfo.strongHold.GetName();
			showCount.text = string.Empty;
		}
		else if(isSelfGuildOwn)
		{
			pointName.text = strongHoldInfo.ownerGuildName;
			showCount.text = GameMessage.GetLang("Point_DefenderCount", strongHoldInfo.garrisonCount, strongHoldInfo.strongHoldQuality.DefenderCount);
		}
		else
		{
			pointName.text = strongHoldInfo.ownerGuildName;
			showCount.text = GameMessage.GetLang("Point_SignupCount", "[FFFFFF]", strongHoldInfo.signGuildList.Count, strongHoldInfo.strongHoldQuality.SignupCount);
		}

		selfFlag.SetActive(isSelfGuildOwn);
		// The Garrison layout does not use the state sprite, so it is cleared.
		RefIcon.SetSprite(pointState, string.Empty);
	}
}
