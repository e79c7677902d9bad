/*
 * Holds the player's role values, which SetData copies field by field from a core.RoleInfo.data
 * packet.
 */
using UnityEngine;
using core;
using c2g;

public class PlayerInfo : System.Object
{

    public int activity = 0;
    public long createTime = 0;
    public int crystal = 0;
    public int exp = 0;
    public uint id = 0;
    public int money = 0;
    public string name = string.Empty;
    /// <summary>
    /// Holds an empty RefVIP until SetData resolves the real level.
    /// </summary>
    public RefVIP vipLevel = new RefVIP();
    public int iconId = 0;
    public int teamLevel = 0;
    public int token = 0;
    public int friendPoint = 0;
    public int skillPoint = 0;
    public int dreamCoins = 0;
    public int soulStone = 0;
    public int evolveStone = 0;
    public int fame = 0;
    public int initCardSid = 0;
    public int expDust = 0;
    public int buySweepAttempts = 0;
    public int flameGold = 0;
    public bool worldBossAutoFight = false;
    public int tdActivity = 0;

    /// <summary>
    /// Overwrites the fields from the packet. Some are renamed on the way (friendship to
    /// friendPoint, sp to skillPoint, icon to iconId), and vipLevel is looked up as a RefVIP record
    /// by level.
    /// </summary>
    public void SetData(core.RoleInfo.data temp)
    {
        activity = temp.activity;
        createTime = temp.createTime;
        crystal = temp.crystal;
        exp = temp.exp;
        id = temp.id;
        money = temp.money;
        name = temp.name;
        teamLevel = temp.teamLevel;
        token = temp.token;
        vipLevel = RefVIP.GetRefVIPInfo(temp.vipLevel);
        friendPoint = temp.friendship;
        skillPoint = temp.sp;
        dreamCoins = temp.dreamCoins;
        soulStone = temp.soulStone;
        evolveStone = temp.evolveStone;
        fame = temp.fame;
        initCardSid = temp.initCardSid;
        expDust = temp.expDust;

        iconId = temp.icon;
        buySweepAttempts = temp.buySweepAttempts;
        flameGold = temp.flameGold;
        worldBossAutoFight = temp.worldBossAutoFight;
        tdActivity = temp.tdActivity;
    }
}
