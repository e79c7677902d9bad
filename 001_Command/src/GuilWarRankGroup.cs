/*
 * Fills one row of the guild ranking: a rank number or medal sprite, the guild icon and name, the
 * score, and how many strongholds of each quality the guild holds. InitGroup creates one count
 * widget for each configured stronghold quality, up to four, bound to Score/Lbl_Point1 to
 * Lbl_Point4. SetGroupValue builds a count for every configured quality, starting from zero,
 * overwrites it with the counts in the rank info, and then pushes each count to its widget.
 */
using System.Collections.Generic;
using UnityEngine;

public class GuilWarRankGroup : UIGroup
{
    public UILabelEx ranking;
    public UISprite sptRanking;
    public UISprite guildIcon;
    public UILabelEx guildName;
    public UILabelEx score;

    public List<UIStrongHoldCount> qualityCounts = new List<UIStrongHoldCount>();

    public override void InitGroup(GameObject _parent)
    {
        base.InitGroup(_parent);
        ranking = _parent.GetChildControl<UILabelEx>("Lbl_Ranking");
        sptRanking = _parent.GetChildControl<UISprite>("Lbl_Ranking/Spt_Ranking");
        guildIcon = _parent.GetChildControl<UISprite>("Spt_Icon");
        guildName = _parent.GetChildControl<UILabelEx>("Lbl_PlayerName");
        int i = 1;
        qualityCounts.Clear();
        foreach (RefGuildStrongHoldQuality quality in RefGuildStrongHoldQuality.strongHoldQuality.Values)
        {
            UIStrongHoldCount count = new UIStrongHoldCount();
            count.InitGroup(_parent.GetChildControl<Transform>("Score/Lbl_Point" + i).gameObject, quality);
            qualityCounts.Add(count);
            // Stops after the fourth quality because the row has labels only up to Lbl_Point4.
            if (i == 4)
            {
                break;
            }
            ++i;
        }
        score = _parent.GetChildControl<UILabelEx>("Lbl_Score");

    }

    public void SetGroupValue(GuildRankInfo _rankInfo)
    {
        sid = _rankInfo != null ? _rankInfo.sid : 0;
        parent.SetActive(_rankInfo != null);

        if (_rankInfo == null)
        {
            ClearGroup();
            return;
        }

       
        // Ranks 1 to 3 show a medal sprite and no text. For example, rank 2 uses ArenaRankIcon[2],
        // while rank 5 shows its rank string over "ArenaRankBg".
        ranking.text = _rankInfo.rank <= 3 ? string.Empty : GeneralDefine.GetRankString(_rankInfo.rank);

        RefIcon.SetSprite(sptRanking, _rankInfo.rank <= 3 ? ArenaMgr.ArenaRankIcon[_rankInfo.rank] : "ArenaRankBg");
        GuildMgr.SetGuildIcon(guildIcon, _rankInfo.icon);
        guildName.text = _rankInfo.name;

        // Every configured quality is seeded with 0 so that a quality missing from the server data
        // shows zero and the lookup below always finds a key.
        Dictionary<StrongHoldQuality, int> qualitys = new Dictionary<StrongHoldQuality, int>();
        foreach (RefGuildStrongHoldQuality quality in RefGuildStrongHoldQuality.strongHoldQuality.Values)
        {
            qualitys[quality.Quality] = 0;
        }
        for (int i = 0; i < _rankInfo.qualityCounts.Count; ++i)
        {
            qualitys[(StrongHoldQuality)_rankInfo.qualityCounts[i].type] = _rankInfo.qualityCounts[i].count;
        }
        for (int i = 0; i < qualityCounts.Count; ++i)
        {
            qualityCounts[i].SetGroupValue(qualitys[qualityCounts[i].strongHoldQuality.Quality]);
        }

        score.text = _rankInfo.score.ToString();
        // Zero-padded so that name order follows rank order.
        parent.name = _rankInfo.rank.ToString("D8");
    }
}
