/*
 * Shows the guild's current level next to the next level, with accumulated donation against the
 * upgrade cost and the member cap now and after upgrading. The labels are filled on each open from
 * GuildMgr's guildInfo and from RefGuildLevel for level + 1. Upgrading asks for confirmation only
 * when donation already covers the cost. The server's reply closes the window on success and
 * otherwise just shows the result.
 */
using UnityEngine;
using System.Collections.Generic;

public class GuildUpgradeWindow : BaseWindowWrapper<GuildUpgradeWindow>
{
    UIButton upgrade;
    UILabelEx curLevel;
    UILabelEx nextLevel;
    UILabelEx curDonate;
    UILabelEx needDonate;
    UILabelEx curMember;
    UILabelEx nextMember;

    protected override void OnInitUIControlLogic()
    {
        base.OnInitUIControlLogic();

        upgrade = uiPrefab.GetChildControl<UIButton>("Btn_Upgrade");
        EventDelegate.Add(upgrade.onClick, ConfirmUpgrade);

        curLevel = uiPrefab.GetChildControl<UILabelEx>("Lbl_Level");
        nextLevel = uiPrefab.GetChildControl<UILabelEx>("Lbl_LevelNext");

        curDonate = uiPrefab.GetChildControl<UILabelEx>("Lbl_Donate");
        needDonate = uiPrefab.GetChildControl<UILabelEx>("Lbl_DonateNext");

        curMember = uiPrefab.GetChildControl<UILabelEx>("Lbl_MaxNum");
        nextMember = uiPrefab.GetChildControl<UILabelEx>("Lbl_MaxNumNext");
    }

    protected override void OnPreOpen()
    {
        base.OnPreOpen();
        Singleton<ProtolHandler>.Instance.RegisterHandler(16, 37, OnGuildLvUp);

        EventDelegate.Add(Launch.OnClickReturn, DoClose);

        RefGuildLevel level = Singleton<GuildMgr>.Instance.guildInfo.guildLevel;
        // nextInfo comes from the level table at the current level plus one, and it supplies both
        // "next" labels.
        RefGuildLevel nextInfo = RefGuildLevel.GetGuildLevelInfo(level.Level + 1);

        curLevel.text = level.Level.ToString();
        nextLevel.text = nextInfo.Level.ToString();

        curDonate.text = Singleton<GuildMgr>.Instance.guildInfo.historyDonate.ToString();
        // The cost is prefixed with a colour string: red while the history donation is below
        // UpgradeValue, white otherwise. For example, 800 against 1000 gives the red colour
        // followed by "1000".
        needDonate.text = (Singleton<GuildMgr>.Instance.guildInfo.historyDonate < level.UpgradeValue ? Singleton<GeneralDefine>.Instance.RedColor : Singleton<GeneralDefine>.Instance.WhiteColor)+level.UpgradeValue.ToString();

        curMember.text = level.MaxMemberAmount.ToString();
        nextMember.text = nextInfo.MaxMemberAmount.ToString();
    }

    protected override void OnOpen()
    {
        base.OnOpen();
    }

    protected override void OnPreClose()
    {
        base.OnPreClose();

        Singleton<ProtolHandler>.Instance.UnregisterHandler(16, 37, OnGuildLvUp);

        EventDelegate.Remove(Launch.OnClickReturn, DoClose);
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    private void ConfirmUpgrade()
    {
        int needDonate = Singleton<GuildMgr>.Instance.guildInfo.guildLevel.UpgradeValue;

        // The same threshold as the label colour decides the outcome. At or above the cost, a
        // confirm prompt runs Send_UpgradeGuild, and below it, "LowDonate" is shown without
        // sending.
        if(Singleton<GuildMgr>.Instance.guildInfo.historyDonate >= needDonate)
        {
            BaseWindowWrapper<SystemPromptWindow>.instance.OpenAndShowTooltip(GameMessage.GetLang("UpgradeGuildTip", needDonate), Singleton<GuildMgr>.Instance.Send_UpgradeGuild, UnityEngineExtends.DoNothing);
        }
        else
        {
            GameMessage.ShowMessage("LowDonate");
        }
    }

    private void OnGuildLvUp(RenreVio.NetworkPacket _msg)
    {
        c2g.S_GuildLvUp.data data = _msg.GetPacketData<c2g.S_GuildLvUp.data>();

        // The result text is shown for every outcome, but only SUCCEED closes the window.
        GameMessage.ShowMessage(data.result.ToString());
        switch (data.result)
        {
            case core.ProtoEnum.GuildUpgradeResult.SUCCEED:
                DoClose();
                break;
            default:
                break;
        }
    }
}
