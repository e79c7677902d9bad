/*
 * Fills one row of a ranking reward table with the rank shown as an icon or text, plus the gold,
 * crystal and fame amounts. The three public SetData overloads take arena, guild war and guild
 * single prize records. Each one looks up the mail by MailID, takes the reward for its PrizeID,
 * and passes the rank bounds to the private SetData. If the mail or the reward is missing, the row
 * is left as it was. The private SetData picks one of three displays and renames the parent object
 * after the rank.
 */
using c2g;
using core;
using UnityEngine;

public class RankRewardGroup : UIGroup
{
    private UILabelEx ranking;
    private UILabelEx lblOther;      
    private UILabelEx lblCrystal;          //水晶数量
    private UILabelEx lblGold;             //金币数量
    private UILabelEx lblFame;             //声望数量
    private UISprite  sptRanking;

    public override void InitGroup(GameObject _parent)
    {
        base.InitGroup(_parent);

        ranking = _parent.GetChildControl<UILabelEx>("Lbl_Rank");
        lblOther = _parent.GetChildControl<UILabelEx>("Lbl_Other2");
        lblCrystal = _parent.GetChildControl<UILabelEx>("Lbl_Crystal");
        lblGold = _parent.GetChildControl<UILabelEx>("Lbl_Gold");
        lblFame =_parent.GetChildControl<UILabelEx>("Lbl_Coin");
        sptRanking = _parent.GetChildControl<UISprite>("Spt_Rank");
    }

    public void SetData(RefArenaRankingPrize _rankingPrize)
    {
        RefMail refMail = RefMail.GetRef(_rankingPrize.MailID);
        if (refMail == null)
        {
            return;
        }

        SetData(_rankingPrize.Ranking, _rankingPrize.MaxRanking, RefReward.GetReward(refMail.PrizeID));
    }

    public void SetData(RefGuildWarRankPrize _rankingPrize)
    {
        RefMail refMail = RefMail.GetRef(_rankingPrize.MailID);
        if (refMail == null)
        {
            return;
        }

        // The guild records pass RankLowerLimit first and RankUpperLimit second, matching Ranking
        // and MaxRanking in the arena overload.
        SetData(_rankingPrize.RankLowerLimit, _rankingPrize.RankUpperLimit, RefReward.GetReward(refMail.PrizeID));
    }

    public void SetData(RefGuildSingleRankPrize _rankingPrize)
    {
        RefMail refMail = RefMail.GetRef(_rankingPrize.MailID);
        if (refMail == null)
        {
            return;
        }

        SetData(_rankingPrize.RankLowerLimit, _rankingPrize.RankUpperLimit, RefReward.GetReward(refMail.PrizeID));
    }

    private void SetData(int _ranking, int _maxRanking, RefReward _reward)
    {
        if (_reward == null)
        {
            return;
        }

        // A single-rank row, where both bounds are equal, shows only the rank icon taken from
        // ArenaRankIcon by rank; for bounds 1 and 1 that is the icon for rank 1. ranking.text is
        // still set even though its label is hidden here.
        if(_ranking == _maxRanking)
        {
            ranking.gameObject.SetActive(false);
            lblOther.gameObject.SetActive(false);
            sptRanking.gameObject.SetActive(true);
            ranking.text = GeneralDefine.GetRankString(_ranking);
            RefIcon.SetSprite(sptRanking, ArenaMgr.ArenaRankIcon[_ranking]);
        }
        else if(_maxRanking == 9999999 || _maxRanking <= 0)
        {
            ranking.gameObject.SetActive(false);
            lblOther.gameObject.SetActive(true);
            sptRanking.gameObject.SetActive(false);
        }
        else
        {
            ranking.gameObject.SetActive(true);
            lblOther.gameObject.SetActive(false);
            sptRanking.gameObject.SetActive(false);
            // For bounds 4 and 10 the text is the rank string for 4, then "ArenaRank~", then the
            // rank string for 10.
            ranking.text = GeneralDefine.GetRankString(_ranking) + "ArenaRank~" + GeneralDefine.GetRankString(_maxRanking);
        }

        // Each amount is read from the same reward, so a row shows all three currencies even when
        // one of them is zero.
        lblGold.text = RefReward.GetValue(_reward, PrizeType.Gold).ToString();
        lblCrystal.text = RefReward.GetValue(_reward, PrizeType.Crystal).ToString();
        lblFame.text = RefReward.GetValue(_reward, PrizeType.Fame).ToString();

        // "D8" pads the rank to eight digits, so rank 5 becomes "00000005" and rank 12 becomes
        // "00000012". Comparing the names as strings then follows numeric rank order.
        parent.name = _ranking.ToString("D8");
    }
}
