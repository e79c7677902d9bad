using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using ProtoBuf;
using UnityEngine;
using Xunit;

// The fights share the engine's frame loop and the game's singletons, so they run alone.
[CollectionDefinition("Battle", DisableParallelization = true)]
public class BattleCollection
{
}

/// <summary>
/// The fight rules, on fighters that the game's own Init builds from card and skill rows loaded
/// through the table loader.
/// </summary>
[Collection("Battle")]
public class BattleTests : System.IDisposable
{
    const int Caster = 9101, Target = 9102, Critter = 9103, Parrier = 9104, Armored = 9105, Boss = 9106;
    const int Level = 9001;
    const int Strike = 9901, Shield = 9801;

    static string Table(params string[] rows)
    {
        return "notes\n" + string.Join("\n", rows);
    }

    // The shipped tables' rows come back after each test, for the job tests that run later.
    readonly List<System.Action> restore = new List<System.Action>();

    void Load<K, V>(Dictionary<K, V> dict, string name, string text) where V : RefBase, new()
    {
        Dictionary<K, V> shipped = new Dictionary<K, V>(dict);
        restore.Add(() => { dict.Clear(); foreach (var row in shipped) dict[row.Key] = row.Value; });
        BaseRefDataMgr<RefDataMgr>.LoadByTable(dict, D2TableMgr.LoadTableByText(name, text, 2, 3));
    }

    public void Dispose()
    {
        restore.ForEach(undo => undo());
    }

    public BattleTests()
    {
        // The fighters are made in the launched program, as the job tests make theirs.
        Job.Centre.Reset();
        Job.Start();
        Load(RefDataMgr.Instance.card, "card", Table(
            "ID\tCardLevel\tAttack\tDefense\tMaxHp\tElementID\tBaseSkillID\tCritRate\tCriticalDamage\tParry\tDodge\tModelID\tStarLevel",
            Caster + "\t10\t1000\t0\t5000\tFire\t" + Strike + "\t0\t5000\t0\t0\t1\t1;5",
            Target + "\t10\t100\t300\t5000\tWind\t" + Strike + "\t0\t0\t0\t0\t1\t1;5",
            Critter + "\t10\t1000\t0\t5000\tEarth\t" + Strike + "\t10000\t5000\t0\t0\t1\t1;5",
            Parrier + "\t10\t100\t300\t5000\tEarth\t" + Strike + "\t0\t0\t10000\t0\t1\t1;5",
            Armored + "\t10\t100\t5000\t5000\tEarth\t" + Strike + "\t0\t0\t0\t0\t1\t1;5",
            Boss + "\t10\t100\t0\t800\tEarth\t" + Strike + "\t0\t0\t0\t0\t1\t1;5"));
        Load(RefDataMgr.Instance.model, "model", Table("ID\tName\tIconID", "1\tm\ti"));
        Load(RefDataMgr.Instance.starLvUpInfo, "starlvlupinfo", Table("ID\tInitStarLevel\tStarLevel\tStarAdditionFactor", "1\t1\t1\t0"));
        Load(RefDataMgr.Instance.level, "level", Table("LevelID\tBossID\tBirthPos", Level + "\t" + Boss + "\tp0"));
        Load(RefDataMgr.Instance.refreshMob, "refreshmob", Table(
            "ID\tDungeonID\tMobID\tPos\tGroup\tCreatWave\tCreatDelay",
            "900101\t" + Level + "\t" + Boss + "\tp1\t1\t0\t0"));
        Load(RefDataMgr.Instance.skillInfo, "skillinfo", Table(
            "SkillId\tSettleType\tSourceType\tCastTarget\tRangeType\tOnceFactor\tCastDistance",
            Strike + "\tDamage\tSelfAttack\tEnemy\tSingle\t10000\t200"));
        Load(RefDataMgr.Instance.elementrestrain, "elementrestrain", Table(
            "Type\tToEarth\tToWater\tToFire\tToWind",
            "Fire\t100\t100\t100\t150"));
        Load(RefDataMgr.Instance.buffInfo, "buffinfo", Table(
            "BuffId\tBuffType\tFixedValue\tDurationTime",
            Shield + "\tShield\t200\t60000"));

        // The factors of the damage rule (table RefFactor): no random spread, damage at least a
        // tenth of the attack, parry halves, a crit at least 1.2 times.
        GeneralDefine rules = GeneralDefine.Instance;
        float[] shippedRules = { rules.DamageRangeFactor, rules.MinAttackDamageFactor, rules.ParryFactor, rules.ProbabilitySumFactor, rules.MinCriticalDamageFactor, rules.MinDefensePer };
        restore.Add(() =>
        {
            rules.DamageRangeFactor = shippedRules[0]; rules.MinAttackDamageFactor = shippedRules[1]; rules.ParryFactor = shippedRules[2];
            rules.ProbabilitySumFactor = shippedRules[3]; rules.MinCriticalDamageFactor = shippedRules[4]; rules.MinDefensePer = shippedRules[5];
        });
        rules.DamageRangeFactor = 0f;
        rules.MinAttackDamageFactor = 0.1f;
        rules.ParryFactor = 0.5f;
        rules.ProbabilitySumFactor = 1f;
        rules.MinCriticalDamageFactor = 1.2f;
        rules.MinDefensePer = 0f;
        UnityEngine.Random.seed = 7;

        ObjectControlMgr.Instance.Clear();
        BaseDungeon shippedDungeon = DungeonMgr.Instance.CurDungeon;
        restore.Add(() => { ObjectControlMgr.Instance.Clear(); DungeonMgr.Instance.CurDungeon = shippedDungeon; });
        DungeonMgr.Instance.CurDungeon = new NormalDungeon();
    }

    static MobFightObj Fighter(int cardId, FightGroupType group)
    {
        MobFightObj obj = new MobFightObj();
        obj.Init(SidCreatMgr.Instance.GetSid(), cardId);
        ObjectControlMgr.Instance.AddObj(obj, group, false);
        return obj;
    }

    static AttackResultInfo Hit(MobFightObj caster, MobFightObj target)
    {
        return caster.skillInfoMng.GetAttackResult(target, caster.skillInfoMng.skillActualInfoList[Strike]);
    }

    [Fact]
    public void DamageIsAttackLessDefenceScaledByCriticalParryAndElement()
    {
        // Attack 1000 against defence 300, and fire against wind restrains: 700 * 1.5.
        AttackResultInfo normal = Hit(Fighter(Caster, FightGroupType.Attacker), Fighter(Target, FightGroupType.Defender));
        Assert.Equal(AttackResult.Normal, normal.result);
        Assert.Equal(1050, normal.resultValue);
        Assert.Equal(ElementResult.Restraint, normal.elementResult);

        // Earth against wind is neutral; a sure crit deals 1 + 0.5 times. A sure parry halves the
        // tenth of an attack of 100 that is left against defence 300.
        MobFightObj critter = Fighter(Critter, FightGroupType.Attacker);
        AttackResultInfo crit = Hit(critter, Fighter(Target, FightGroupType.Defender));
        Assert.Equal(AttackResult.Critical, crit.result);
        Assert.Equal(1050, crit.resultValue);
        Assert.Equal(ElementResult.None, crit.elementResult);
        AttackResultInfo parry = Hit(Fighter(Target, FightGroupType.Attacker), Fighter(Parrier, FightGroupType.Defender));
        Assert.Equal(AttackResult.Parry, parry.result);
        Assert.Equal(5, parry.resultValue);

        // Defence above the attack leaves the minimum: a tenth of the attack.
        AttackResultInfo floor = Hit(critter, Fighter(Armored, FightGroupType.Defender));
        Assert.Equal(AttackResult.Critical, floor.result);
        Assert.Equal(150, floor.resultValue);

        // A hit that rounds to nothing still deals 1.
        MobFightObj weak = Fighter(Target, FightGroupType.Attacker);
        weak.baseAtk = 5;
        AttackResultInfo least = Hit(weak, Fighter(Armored, FightGroupType.Defender));
        Assert.Equal(1, least.resultValue);
    }

    [Fact]
    public void InjuryGoesThroughShieldAndImmunityBeforeHp()
    {
        MobFightObj attacker = Fighter(Caster, FightGroupType.Attacker);
        MobFightObj target = Fighter(Target, FightGroupType.Defender);
        target.buffMgr.AddBuff(target.sid, target.sid, Shield, 1);

        // The shield takes 200 of a 300 hit and breaks.
        target.Injured(Blow(attacker, 300));
        Assert.Equal(4900, target.CurHP);
        Assert.Empty(target.buffMgr.shieldList);
        target.Injured(Blow(attacker, 300));
        Assert.Equal(4600, target.CurHP);

        // While immune nothing gets through.
        target.inDamageImmunity = true;
        AttackResultInfo blocked = Blow(attacker, 1000);
        target.Injured(blocked);
        Assert.Equal(AttackResult.Immune, blocked.result);
        Assert.Equal(4600, target.CurHP);
        target.inDamageImmunity = false;

        // A hit above the hp left kills, and the dungeon takes the fighter out of the fight.
        target.Injured(Blow(attacker, 9999));
        Assert.True(target.IsDeath());
        Assert.Equal(0, target.CurHP);
        Assert.Null(ObjectControlMgr.Instance.GetObject(target.sid));
    }

    static void Run(float seconds)
    {
        for (float t = 0; t < seconds; t += 0.05f)
        {
            Engine.Step(0.05f);
        }
    }

    [Fact]
    public void NormalFightEndsWhenTheBossDiesWithAStarLessPerDeath()
    {
        // The launch's object runs the coroutines; the interface root is the one the launch makes
        // (a test that ran the launch already has it).
        CoDelegator launchDelegator = CoDelegator.Instance;
        GameObject host = new GameObject("BattleHost");
        host.AddComponent<CoDelegator>();
        host.AddComponent<OrbitFollowCameraCtrl>();
        if (WindowManager.Instance == null)
            Object.Instantiate(Resources.Load("engine/launch/UI Root")).name = "UI Root";

        // The server is a socket on this machine; the fight's result arrives there.
        TcpListener server = new TcpListener(IPAddress.Loopback, 0);
        server.Start();
        Session launchSession = Launch.session;
        Launch.session = new Session(false, "battle");
        Launch.session.Login("127.0.0.1", ((IPEndPoint)server.LocalEndpoint).Port.ToString());
        Socket client = server.AcceptSocket();
        for (int i = 0; i < 100 && !Launch.session.isConnect; i++)
            System.Threading.Thread.Sleep(20);
        try
        {
            // Game.Init readies the camp skills that every card's stats read.
            CardManualMgr.Instance.Init();
            CardTeamData team = CardTeamMgr.Instance.normalTeam;
            List<CardInfo> shippedTeam = team.recordBattle;
            restore.Add(() => team.recordBattle = shippedTeam);
            team.recordBattle = new List<CardInfo> { Card(Caster), Card(Target), Card(Critter), null };
            NormalDungeon dungeon = new NormalDungeon();
            dungeon.Init(Level, string.Empty, "p0");
            DungeonMgr.Instance.nextDungeon = dungeon;
            bool ready = false;
            CoDelegator.Coroutine(Ready(() => ready = true));
            Run(2f);
            Assert.True(ready);
            Assert.Equal(3, ObjectControlMgr.Instance.attackObjList.Count);
            BaseFightObj boss = null;
            foreach (BaseFightObj mob in ObjectControlMgr.Instance.defendObjList.Values)
                boss = mob;
            Assert.Equal(Boss, boss.cardId);
            // No hero view is made here, so the leader the camera would follow is set by hand.
            List<BaseFightObj> heroes = new List<BaseFightObj>(ObjectControlMgr.Instance.attackObjList.Values);
            dungeon.playerFightObj = heroes[0];

            heroes[2].Injured(Blow(boss, 99999));
            Assert.False(dungeon.IsEnd());
            boss.Injured(Blow(heroes[0], 99999));
            Assert.True(dungeon.IsEnd());

            // After the result delay the commit goes out: a win, two stars for one death.
            Run(GeneralDefine.Instance.ShowResultWindowTime + 1f);
            c2g.C_CommitFight.data commit = ReadCommit(client);
            Assert.Equal(0, commit.res);
            Assert.Equal(2, commit.star);
        }
        finally
        {
            client.Close();
            server.Stop();
            Launch.session.Logout();
            Launch.session = launchSession;
            DungeonMgr.Instance.Clear();
            CardTeamMgr.Instance.normalTeam.recordBattle = new List<CardInfo> { null, null, null, null };
            Object.Destroy(host);
            CoDelegator.Instance = launchDelegator;
        }
    }

    static System.Collections.IEnumerator Ready(System.Action done)
    {
        yield return CoDelegator.Coroutine(DungeonMgr.Instance.Init());
        done();
    }

    static CardInfo Card(int cardId)
    {
        CardInfo card = new CardInfo();
        card.SetRefData(cardId, 11);
        return card;
    }

    // A frame: big-endian length, opcode, subcode, big-endian sequence number, body (C0510).
    static c2g.C_CommitFight.data ReadCommit(Socket client)
    {
        client.ReceiveTimeout = 5000;
        byte[] head = new byte[2];
        Assert.Equal(2, client.Receive(head));
        byte[] rest = new byte[(head[0] << 8 | head[1]) - 2];
        int got = 0;
        while (got < rest.Length)
            got += client.Receive(rest, got, rest.Length - got, SocketFlags.None);
        Assert.Equal(5, rest[0]);
        Assert.Equal(0x10, rest[1]);
        return Serializer.Deserialize<c2g.C_CommitFight.data>(new MemoryStream(rest, 4, rest.Length - 4));
    }

    static AttackResultInfo Blow(BaseFightObj attacker, int value)
    {
        AttackResultInfo info = new AttackResultInfo();
        info.result = AttackResult.Normal;
        info.resultValue = value;
        info.attackerSid = attacker.sid;
        return info;
    }
}
