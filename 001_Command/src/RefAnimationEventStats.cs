/// <summary>
/// Holds rows that pair an actor and an animation with a keyframe, and offers two card helpers.
/// GetCastTime goes from card to model to the model's Skill_1 row and turns its KeyFrame2 into
/// seconds. GetSkillIcon goes from card to the icon of its active skill. Both return 0 or an empty
/// string when any link is missing.
/// </summary>
public class RefAnimationEventStats : RefBase
{
    public int ID;

    public string ActorName;

    public string AnimationName;

    public int KeyFrame2;

    public RefAnimationEventStats()
    {
    }

    public override string GetFirstKeyName()
    {
        return "ID";
    }

    public override void LoadByLine(System.Collections.Generic.Dictionary<string, string> _value, int _line)
    {
        base.LoadByLine(_value, _line);
        this.ID = this.GetInt("ID");
        this.ActorName = this.GetString("ActorName");
        this.AnimationName = this.GetString("AnimationName");
        this.KeyFrame2 = this.GetInt("KeyFrame2");
    }

    public static float GetCastTime(int cardId)
    {
        RefCard cardData = RefCard.GetCardData(cardId);
        if (cardData == null)
        {
            return 0f;
        }

        RefModel model = RefModel.GetModel(cardData.ModelID);
        if (model == null)
        {
            return 0f;
        }

        // Linear scan of every row; the first row whose ActorName equals the model name and whose
        // animation is Skill_1 wins.
        foreach (RefAnimationEventStats current in Singleton<RefDataMgr>.Instance.animationeventstats.Values)
        {
            if (current.ActorName == model.Name && current.AnimationName == "Skill_1")
            {
                // Converts frames to seconds at 24 per second: a KeyFrame2 of 36 gives 1.5.
                return (float)current.KeyFrame2 * 1f / 24f;
            }
        }

        return 0f;
    }

    public static string GetSkillIcon(int cardId)
    {
        RefCard cardData = RefCard.GetCardData(cardId);
        if (cardData == null)
        {
            return string.Empty;
        }

        RefSkillInfo refSkillInfo = RefSkillInfo.GetRefSkillInfo(cardData.ActiveSkillID);
        if (refSkillInfo == null)
        {
            return string.Empty;
        }

        return refSkillInfo.IconId;
    }
}
