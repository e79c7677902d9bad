/*
 * Adds two card slot variants on top of UIBaseCardGroup. UICardGroup adds the normal-team badge
 * and a red flag toggle. UITeamCardGroup binds press handlers so that holding a card for one
 * second opens its tips window, and a release or drag start cancels the wait.
 */
using UnityEngine;
using c2g;
using core;

public class UICardGroup : UIBaseCardGroup
{

    public override void SetCardGroupValue(CardInfo _card)
    {
        base.SetCardGroupValue(_card);
        // The base call has already cleared and hidden the slot for null. The team icon comes from
        // the card's index in the normal team, looked up by sid.
        if (_card == null) { return; }
        teamIcon.SetSprite(GeneralDefine.GetTeamIcon(Singleton<CardTeamMgr>.Instance.normalTeam.GetCardIndex(sid)));
    }
    public void ShowRedTag(bool isShow)
    {
        sptFlag.gameObject.SetActive(isShow);
    }
}


public class UITeamCardGroup : UIBaseCardGroup
{
    public TeamType teamType;
    public override void InitGroup(GameObject _parent)
    {
        base.InitGroup(_parent);

    }
    protected override void ClearGroup()
    {
        base.ClearGroup();

    }
    public override void SetCardGroupValue(CardInfo _card)
    {
        base.SetCardGroupValue(_card);
        if (_card == null)
        {
            return;
        }

        // Set replaces earlier handlers, so rebinding the slot does not stack press callbacks.
        EventDelegate.Set(groupButton.onPress, PressCard);
        EventDelegate.Set(groupButton.onRelease, ReleaseCard);
        EventDelegate.Set(groupButton.onDragStart, ReleaseCard);

    }
    public void SetTeamType(TeamType _teamType)
    {
        teamType = _teamType;
    }
    /// <summary>
    /// Static, so all team slots share one deadline; a press on one slot moves it for every slot
    /// that is waiting.
    /// </summary>
    public static float delaySuccess = 0;


    public void PressCard()
    {
        // Example: a press at Time.time 10.2 sets the deadline to 11.2, and the first update at or
        // after 11.2 opens the tips.
        delaySuccess = Time.time + 1;
        EventDelegate.Add(WindowManager.Instance.onUpdate, UpdatePressDelay);

    }
    private void UpdatePressDelay()
    {
        if (Time.time >= delaySuccess)
        {
            CardTipsWindow.instance.OpenCardTips(card, teamType);
            // Unregisters right after opening, so the tips open once per hold.
            ReleaseCard();
        }
    }
    public void ReleaseCard()
    {
        EventDelegate.Remove(WindowManager.Instance.onUpdate, UpdatePressDelay);
    }

    
}
