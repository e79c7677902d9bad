/*
 * Extends the base card group with a guild war HP bar and a defeated marker, updated only for
 * GuildWarCardInfo cards.
 */
using c2g;
using core;
using UnityEngine;

public class UIGuildWarCardGroup : UIBaseCardGroup
{
    private UIProgressBar hpPercent;
    private GameObject deadFlag;

    public override void InitGroup(GameObject _parent)
    {
        base.InitGroup(_parent);
        hpPercent = _parent.GetChildControl<UIProgressBar>("UIPrg_Hp");
        Transform deadTrans = _parent.GetChildControl<Transform>("Lbl_Dead");
        // Lbl_Dead may be absent. A null marker (or HP bar) later stops the guild war display and
        // logs an error.
        deadFlag = deadTrans != null ? deadTrans.gameObject : null;
    }

    public override void SetCardGroupValue(CardInfo _card)
    {
        base.SetCardGroupValue(_card);
        if(_card == null)
        {
            return;
        }

        if (_card is GuildWarCardInfo)
        {
            if(hpPercent == null || deadFlag == null)
            {
                Debug.LogError("用错控件了,应该用OwnCard2这个控件");
                return;
            }
            GuildWarCardInfo gwInfo = _card as GuildWarCardInfo;
            hpPercent.gameObject.SetActive(Singleton<GuildWarMgr>.Instance.guildWarInfo.state == GuildWarState.Plunder);
            // The HP bar is visible only in the Plunder state. A negative curHp fills the bar;
            // otherwise the bar is curHp / maxHp, so 30 of 120 gives 0.25.
            hpPercent.value = gwInfo.curHp < 0 ? 1 : (float)gwInfo.curHp / (float)gwInfo.maxHp;
            // The defeated mark needs both exactly zero HP and the Plunder state.
            deadFlag.SetActive(gwInfo.curHp == 0 && Singleton<GuildWarMgr>.Instance.guildWarInfo.state == GuildWarState.Plunder);
        }
    }
}
