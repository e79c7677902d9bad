/*
 * Shows one fight record as a row: the attacker and defender as player groups, each with a win or
 * lose tag, and a playback button. SetGroupValue stores the record and uses its fight id as sid,
 * and ViewReport sends that sid to request the fight detail.
 */
using UnityEngine;

public class UIPlayerFightGroup : UIGroup
{
    public UIButton viewReport;

    public UIPlayerGroup attacker;
    public UISprite attackTag;

    public UIPlayerGroup defender;
    public UISprite defendTag;

    public ArenaRecordInfo record;

    public override void InitGroup(GameObject _parent)
    {
        base.InitGroup(_parent);

        viewReport = _parent.GetChildControl<UIButton>("Btn_Playback");
        EventDelegate.Add(viewReport.onClick, ViewReport);

        attacker = new UIPlayerGroup();
        attacker.InitGroup(_parent.GetChildControl<Transform>("Container_Attacker").gameObject);
        attackTag = _parent.GetChildControl<UISprite>("Spt_StateAttacker");

        defender = new UIPlayerGroup();
        defender.InitGroup(_parent.GetChildControl<Transform>("Container_Defender").gameObject);
        defendTag = _parent.GetChildControl<UISprite>("Spt_StateDefender");
    }

    public void SetGroupValue(ArenaRecordInfo _record)
    {
        // fightId is cast to int to become sid, which ViewReport sends later. A null record leaves
        // sid at 0.
        sid = _record != null ? (int)_record.fightId : 0;
        record = _record;
        parent.SetActive(_record != null);

        if (_record == null)
        {
            ClearGroup();
            return;
        }

        // A result of 0 tags the attacker as winner and the defender as loser, and 1 does the
        // reverse; any other value tags both as losers. The attacker side shows sideInfo and the
        // defender side shows ourInfo.
        RefIcon.SetSprite(attackTag, _record.result == 0 ? "ArenaWin" : "ArenaLose");
        attacker.SetGroupValue(_record.sideInfo);
        RefIcon.SetSprite(defendTag, _record.result == 1 ? "ArenaWin" : "ArenaLose");
        defender.SetGroupValue(_record.ourInfo);

        // Subtracting from a fixed large number makes newer records get smaller names. For
        // example, saveTime 200 gives 999999999999800, which sorts before 999999999999900 from
        // saveTime 100, as long as both have the same digit count.
        parent.name = (1000000000000000 - _record.saveTime).ToString();
    }

    /// <summary>
    /// 查看战报
    /// </summary>
    public void ViewReport()
    {
        // Sends the sid stored by the last SetGroupValue, which is 0 after a null record.
        Singleton<GuildWarMgr>.Instance.Send_QueryRecordDetail(sid);
    }
}
