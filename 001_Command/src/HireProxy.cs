using UnityEngine;

/// <summary>
/// A friend's leader card offered for hire on the team screen. Refresh marks it when it is the
/// friend card on the team, and greys it when another friend card is.
/// </summary>
public class HireProxy : UIChangeTeamGroup
{
    public FriendMercenaryCard hireInfo;

    public override void SetCardGroupValue(CardInfo _card)
    {
        hireInfo = _card as FriendMercenaryCard;
        base.SetCardGroupValue(_card);
        Refresh();
    }

    public void Refresh()
    {
        if (hireInfo == null)
        {
            return;
        }
        FriendMercenaryCard onTeam = Singleton<CardTeamMgr>.Instance.normalTeam.IsExistFriendCard();
        bool selected = onTeam != null && onTeam.cid == hireInfo.cid;
        SetCheckSprite(selected ? "SelectIcon" : string.Empty);
        portraitSprite.color = onTeam != null && !selected ? Color.gray : Color.white;
    }
}
