/*
 * Fills one arena grade reward row by following the grade's MailID to a mail ref and its PrizeID
 * to a reward ref, then showing the grade label and icon with the gold, crystal and fame amounts.
 */
using UnityEngine;

public class GradeRewardGroup : UIGroup
{
    private UILabelEx lblGrade;
    private UISprite sptGrade;
    private UILabelEx lblCrystal;
    private UILabelEx lblGold;
    private UILabelEx lblFame;

    public override void InitGroup(UnityEngine.GameObject _parent)
    {
        base.InitGroup(_parent);

        lblGrade = _parent.GetChildControl<UILabelEx>("Lbl_Grade");
        sptGrade = _parent.GetChildControl<UISprite>("Lbl_Grade/Spt_LevelPicture");
        lblCrystal = _parent.GetChildControl<UILabelEx>("Lbl_Crystal");
        lblGold = _parent.GetChildControl<UILabelEx>("Lbl_Gold");
        lblFame = _parent.GetChildControl<UILabelEx>("Lbl_Coin");
    }

    public void SetData(RefArenaScoreGrade refArenaScoreGrade)
    {
        RefMail refMail = RefMail.GetRef(refArenaScoreGrade.MailID);
        // If either lookup fails, the method returns early and the row keeps whatever it showed
        // before.
        if (refMail == null) return;

        RefReward refReward = RefReward.GetReward(refMail.PrizeID);
        if (refReward == null) return;

        lblGrade.text = ArenaMgr.ArenaGradeLabel[refArenaScoreGrade.Grades];
        RefIcon.SetSprite(sptGrade, ArenaMgr.ArenaGradeIcon[refArenaScoreGrade.Grades]);
        lblGold.text = RefReward.GetValue(refReward, PrizeType.Gold).ToString();
        lblCrystal.text = RefReward.GetValue(refReward, PrizeType.Crystal).ToString();
        lblFame.text = RefReward.GetValue(refReward, PrizeType.Fame).ToString();

        // The name is 10000000 minus the grade; e.g. grade 3 gives "9999997" and grade 5 gives
        // "9999995", so names fall as grades rise.
        parent.name = (10000000 - refArenaScoreGrade.Grades).ToString();
    }
}
