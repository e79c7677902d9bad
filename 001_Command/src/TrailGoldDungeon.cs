/*
 * Runs the gold trial. It reuses the experience trial's flow but spawns chest objects whose gold
 * values scale with the player's team level. It submits the score multiplied by
 * TrialScoreDamageFactor and keeps the raw score as curTrailDamage.
 */
using UnityEngine;

/// <summary>
/// 金币试炼副本
/// </summary>
public class TrailGoldDungeon : TrailExpDungeon
{
    public TrailGoldDungeon()
    {
        dungeonType = DungeonType.Trail;
        battleType = BattleType.Gold;
        limitTime = GeneralDefine.Instance.TrailGoldLimitTime;
    }

    protected override void CreatOneMob(RefRefreshMob temp)
    {
        ChestFightObj fightObj = new ChestFightObj();

        // The integer Random.Range excludes its maximum, so any list index can be picked.
        int cardId = temp.MobID[ UnityEngine.Random.Range(0, temp.MobID.Count)];
        string posName = temp.Pos[UnityEngine.Random.Range(0, temp.Pos.Count)];
        bool isBoss = (bossId == cardId);

        fightObj.Init(SidCreatMgr.Instance.GetSid(), cardId);
        // For example, with TrailDropGoldFactor 10 and team level 30 the first value is 300. The
        // second is 300 times TrailGoldFactor, with the fraction dropped.
        fightObj.InitGoldInfo(GeneralDefine.Instance.TrailDropGoldFactor * Singleton<PlayerInforMgr>.Instance.playerInfo.teamLevel,
            (int)(GeneralDefine.Instance.TrailDropGoldFactor * Singleton<PlayerInforMgr>.Instance.playerInfo.teamLevel * GeneralDefine.Instance.TrailGoldFactor));

        fightObj.group = temp.Group;
        fightObj.isBoss = isBoss;
        fightObj.RefreshId = temp.ID;

        Vector3 createPos = MobRefreshMgr.Instance.GetPosByID(temp.DungeonID, posName);
        Vector3 direction = MobRefreshMgr.Instance.GetEularByID(temp.DungeonID, posName);


        // The chest is registered as a defender before its view is created. Its birth position is
        // stored after the CreatMob message has been sent.
        ObjectControlMgr.Instance.AddObj(fightObj, FightGroupType.Defender, true);

        //创建怪
        Send.SendMsg(SendType.CreatMob,
            fightObj.sid, 
            fightObj.cardId,
            createPos, 
            bossId == fightObj.cardId,
            direction
            );

        ((MobAI)fightObj.ai).SetBirthPos(createPos);
    }

    protected override void SendWinMsg()
    {
        Singleton<CombatMgr>.Instance.curTrailDamage = (int)score;
        // For example, a score of 1000 with a factor of 0.5 submits 500, while curTrailDamage
        // keeps 1000.
        Singleton<CombatMgr>.Instance.Send_CommitTrialFight((int)battleTime, (int)(score * GeneralDefine.Instance.TrialScoreDamageFactor), checks);
    }


    protected override void SendLostMsg()
    {
        Singleton<CombatMgr>.Instance.curTrailDamage = (int)score;
        Singleton<CombatMgr>.Instance.Send_CommitTrialFight((int)battleTime, (int)(score * GeneralDefine.Instance.TrialScoreDamageFactor), checks);
    }
}
