/*
 * Fills one row of a ranking reward list with a rank label or top-three icon, optional player
 * details and up to four reward items. SetGroupValue decides everything from the reward entry: a
 * null entry hides the row and clears it, otherwise sid holds the rank and drives which labels
 * appear. Clicking the player panel opens a chat info window for that player.
 */
using System;
using UnityEngine;

public class RankAndRewardGroup : UIGroup
{
	private UILabelEx rank;

	private UISprite rankBg;

	private UILabelEx otherRank1;

	private UILabelEx otherRank2;

	private GameObject playerGo;

	private UISprite playerIcon;

	private UILabelEx playerName;

	private UILabelEx playerScore;

	private GameObject selfSign;

	private ArenaOpponentInfo playerInfo;

	private ItemGroup[] rewardList = new ItemGroup[4];

	public override void InitGroup(GameObject _parent)
	{
		base.InitGroup(_parent);
		this.rank = _parent.GetChildControl<UILabelEx>("Lbl_Ranking");
		this.rankBg = _parent.GetChildControl<UISprite>("Lbl_Ranking/Spt_Ranking");
		this.otherRank1 = _parent.GetChildControl<UILabelEx>("Lbl_Other");
		this.otherRank2 = _parent.GetChildControl<UILabelEx>("Lbl_Other2");
		this.playerGo = _parent.GetChildControl<Transform>("Spt_Info").gameObject;
		UIEventTrigger uIEventTrigger = this.playerGo.AddMissingComponent<UIEventTrigger>();
		EventDelegate.Set(uIEventTrigger.onClick, new EventDelegate.Callback(this.ViewPlayerDetail));
		this.playerIcon = _parent.GetChildControl<UISprite>("Spt_Info/Btn_OppoHeadPicture");
		this.playerName = _parent.GetChildControl<UILabelEx>("Spt_Info/Lbl_PlayerName");
		this.playerScore = _parent.GetChildControl<UILabelEx>("Spt_Info/Lbl_Score");
		this.selfSign = _parent.GetChildControl<Transform>("Spt_Info/Spt_SignMe").gameObject;
		// Slots are created only if still empty, then bound to the children
		// RewardList/Prefab_Reward0 to Prefab_Reward3.
		for (int i = 0; i < this.rewardList.Length; i++)
		{
			if (this.rewardList[i] == null)
			{
				this.rewardList[i] = new ItemGroup();
			}
			this.rewardList[i].InitGroup(_parent.GetChildControl<Transform>("RewardList/Prefab_Reward" + i).gameObject);
		}
	}

	public void SetGroupValue(ArenaOpponentInfo _playerInfo, RankRewardInfo _rankReward, string _title)
	{
		// sid holds the rank, or 0 when there is no reward entry.
		this.sid = ((_rankReward != null) ? _rankReward.rank : 0);
		this.parent.SetActive(_rankReward != null);
		this.playerInfo = _playerInfo;
		if (_rankReward == null)
		{
			base.ClearGroup();
			return;
		}
		if (this.playerInfo != null)
		{
			// Both ids are widened to long before comparison, so the own-player mark shows only
			// for the player's own entry.
			this.selfSign.SetActive((long)this.playerInfo.cid == (long)((ulong)Singleton<PlayerInforMgr>.Instance.playerInfo.id));
			RefIcon.SetSprite(this.playerIcon, this.playerInfo.icon);
			this.playerName.text = this.playerInfo.name;
			// _title is used as the format string for the score.
			this.playerScore.text = string.Format(_title, this.playerInfo.score);
		}
		// Up to four rewards are shown. With two rewards, slots 2 and 3 are hidden.
		int num = Mathf.Min(_rankReward.rewardList.Count, this.rewardList.Length);
		for (int i = 0; i < num; i++)
		{
			this.rewardList[i].SetGroupValue(_rankReward.rewardList[i], false);
			this.rewardList[i].UseItemTips(UIWidget.Pivot.Top);
		}
		for (int j = num; j < this.rewardList.Length; j++)
		{
			this.rewardList[j].Show(false);
		}
		// The player panel needs a positive rank and a player. A negative sid shows only
		// otherRank2.
		this.playerGo.SetActive(this.sid > 0 && _playerInfo != null);
		this.rank.gameObject.SetActive(this.sid > 0);
		this.otherRank1.gameObject.SetActive(false);
		this.otherRank2.gameObject.SetActive(this.sid < 0);
		// Ranks 1 to 3 show no text over the icon from ArenaRankIcon[sid]. Other ranks, such as 5,
		// show the rank string over "ArenaRankBg".
		this.rank.text = ((this.sid <= 3 && this.sid > 0) ? string.Empty : GeneralDefine.GetRankString(this.sid));
		RefIcon.SetSprite(this.rankBg, (this.sid <= 3 && this.sid > 0) ? ArenaMgr.ArenaRankIcon[this.sid] : "ArenaRankBg");
	}

	private void ViewPlayerDetail()
	{
		// Rows without player details do nothing on click.
		if (this.playerInfo == null)
		{
			return;
		}
		BaseWindowWrapper<ChatInfoWindow>.instance.Open(new InteractiveObj(this.playerInfo));
	}
}
