/*
 * Holds one arena participant's display data and supplies two comparison functions for ranking
 * records. The comparers order rank-list entries by score, then rank, then fight power, and
 * DescendingOrder flips every key of AscendingOrder. Two SetData overloads fill the fields from a
 * fight-review summary side or from a contestant record.
 */
using System;

public class ArenaInfo
{
    public int cid;
    public int score;
    public int icon;
    public int fightPower;
    public int teamLevel;
    public int vipLevel;
    public string name = string.Empty;
    public string guildName = string.Empty;

    /// <summary>
    /// 通过  分数(升)  排名(降) 战斗力(升)
    /// </summary>
    public static int AscendingOrder(core.PlayerRankInfo.data c1, core.PlayerRankInfo.data c2)
    {
        int result = 0;
        result = c1.score.CompareTo(c2.score);
        if (result == 0)
        {
            // On a score tie, rank is compared in reverse. With equal scores, rank 3 sorts before
            // rank 1 here and after it in DescendingOrder.
            result = c2.rank.CompareTo(c1.rank);
            if (result == 0)
            {
                result = c1.fightPower.CompareTo(c2.fightPower);
            }
        }
        return result;
    }

    /// <summary>
    /// 通过 分数(降) 排名(升) 战斗力(降)
    /// </summary>
    public static int DescendingOrder(core.PlayerRankInfo.data c1, core.PlayerRankInfo.data c2)
    {
        int result = 0;
        result = c2.score.CompareTo(c1.score);
        if (result == 0)
        {
            result = c1.rank.CompareTo(c2.rank);
            if (result == 0)
            {
                result = c2.fightPower.CompareTo(c1.fightPower);
            }
        }
        return result;
    }

	public void SetData(core.FightReviewInfo.summarySideInfo _info) {
		// A null summary leaves every field as it was. This overload never sets fightPower.
		if (null == _info) {
			return;
		}
		this.cid = (int)_info.cid;
		this.score = _info.score;
		this.icon = _info.icon;
		this.name = _info.name;
		this.teamLevel = _info.teamLevel;
		this.guildName = _info.guildName;
		this.vipLevel = _info.vipLv;
	}

    public void SetData(core.JinBiaoSai.contestantInfo _info)
    {
        this.cid = (int)_info.cid;
        this.name = _info.name;
        this.icon = _info.icon;
        this.teamLevel = _info.teamLv;
        this.vipLevel = _info.teamLv;
        this.fightPower = _info.fightpower;
        // This source has no guild or score, so both are reset instead of being kept from an
        // earlier SetData call.
        this.guildName = string.Empty;
        this.score = 0;  
    }
}
