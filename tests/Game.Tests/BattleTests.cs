using Xunit;

// The fights share the engine's frame loop and the game's singletons, so they run alone.
[CollectionDefinition("Battle", DisableParallelization = true)]
public class BattleCollection
{
}

/// <summary>
/// The fight rules, on fighters that the game's own Init builds from the shipped card, skill, buff
/// and element rows (cards 9101-9106) and the damage factors; and a level fought to its end
/// through a hero's death.
/// </summary>
[Collection("Battle")]
public class BattleTests : System.IDisposable
{
    const int Caster = 9101, Target = 9102, Critter = 9103, Parrier = 9104, Armored = 9105, Weakling = 9106, Thorned = 9107;
    const int Strike = 79901, Shield = 9801, Thorns = 79904;

    public BattleTests()
    {
        // The fighters are made in the launched program, which has loaded the tables.
        Job.Script(129);
        Job.Start();
    }

    // The rules' fighters are mobs of a dungeon (which lends them its extra skills); they leave
    // after the test and the program's own dungeon comes back.
    BaseDungeon shippedDungeon;
    bool fighters;

    public void Dispose()
    {
        if (!fighters)
            return;
        ObjectControlMgr.Instance.Clear();
        DungeonMgr.Instance.CurDungeon = shippedDungeon;
    }

    MobFightObj Fighter(int cardId, FightGroupType group)
    {
        if (!fighters)
        {
            fighters = true;
            shippedDungeon = DungeonMgr.Instance.CurDungeon;
            ObjectControlMgr.Instance.Clear();
            DungeonMgr.Instance.CurDungeon = new NormalDungeon();
        }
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
        // tenth of an attack of 100 that is left against defence 300, and wind beats earth: 5 * 1.5.
        MobFightObj critter = Fighter(Critter, FightGroupType.Attacker);
        AttackResultInfo crit = Hit(critter, Fighter(Target, FightGroupType.Defender));
        Assert.Equal(AttackResult.Critical, crit.result);
        Assert.Equal(1050, crit.resultValue);
        Assert.Equal(ElementResult.None, crit.elementResult);
        AttackResultInfo parry = Hit(Fighter(Target, FightGroupType.Attacker), Fighter(Parrier, FightGroupType.Defender));
        Assert.Equal(AttackResult.Parry, parry.result);
        Assert.Equal(7, parry.resultValue);
        Assert.Equal(ElementResult.Restraint, parry.elementResult);

        // Defence above the attack leaves the minimum: a tenth of the attack.
        AttackResultInfo floor = Hit(critter, Fighter(Armored, FightGroupType.Defender));
        Assert.Equal(AttackResult.Critical, floor.result);
        Assert.Equal(150, floor.resultValue);

        // A hit that rounds to nothing still deals 1.
        AttackResultInfo least = Hit(Fighter(Weakling, FightGroupType.Attacker), Fighter(Armored, FightGroupType.Defender));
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
    }

    // Thorns strikes back at the attacker whenever its bearer is hurt, but only on a hit that
    // checks triggers: a passive's hit or a later settle of one cast does not.
    [Fact]
    public void InjuryTriggerFiresOnlyOnAHitThatChecksTriggers()
    {
        MobFightObj attacker = Fighter(Caster, FightGroupType.Attacker);
        MobFightObj target = Fighter(Thorned, FightGroupType.Defender);
        SkillActualInfo thorns = target.skillInfoMng.skillActualInfoList[Thorns];

        target.Injured(Blow(attacker, 300), false);
        Assert.Equal(4700, target.CurHP);
        Assert.True(thorns.CanCast, "a hit that checks no trigger cast thorns");

        target.Injured(Blow(attacker, 300));
        Assert.Equal(4400, target.CurHP);
        Assert.False(thorns.CanCast, "the hurt did not cast thorns");
        Assert.Same(attacker, thorns.target);
    }

    // A notice that interrupts the queue before a double-click move has started cancels it
    // harmlessly, and the fighter is left with no command.
    [Fact]
    public void DoubleClickMoveNotYetStartedIsCancelledQuietly()
    {
        MobFightObj runner = Fighter(Caster, FightGroupType.Attacker);
        runner.commandMng.Push(new Command.DoubleClickMove(new UnityEngine.Vector3(5, 0, 5), 2f, 0, 0, false, false));

        Assert.NotNull(runner.commandMng.RemoveCurrent());
        Assert.False(runner.commandMng.hasCommand);
        Assert.False(runner.inDoubleClickMove);
    }

    static AttackResultInfo Blow(BaseFightObj attacker, int value)
    {
        AttackResultInfo info = new AttackResultInfo();
        info.result = AttackResult.Normal;
        info.resultValue = value;
        info.attackerSid = attacker.sid;
        return info;
    }

    // Level 90004: the boss (card 70005) strikes all around it, so the page (card 70004, 1 hp)
    // dies and the hero (card 70001) fights on to the boss's death; the win goes out with two
    // stars, one less for the death. The team has room in its bags (the settings push).
    [Fact]
    public void NormalFightEndsWhenTheBossDiesWithAStarLessPerDeath()
    {
        Job.Script(128);
        FightTests.ScriptTeamAndLevels(70001, 70004);
        Job.EnterCity();
        Assert.True(Job.Until(() => !Singleton<StageMgr>.Instance.isLoading), "the city is still loading");

        BaseWindowWrapper<LevelInfoWindow>.instance.OpenLevelInfoWindow(RefLevel.GetRefLevel(90004));
        Job.Game.On(0x05, 0x05, (0x05, 0x05, new c2g.S_EnterLevel.data { res = core.ProtoEnum.GeneralErrorResult.GENERAL_SUCCESS, levelID = 90004 }))
            .On(0x05, 0x10, (0x05, 0x10, new c2g.S_CommitFight.data { sucess = true, res = 0, star = 2, levelID = 90004 }));
        Job.Click("LevelInfoWindow/Btn_Fight");

        Assert.True(Job.Until(() => Job.Game.Asked(0x05, 0x10), 120), "the fight's result was not committed");
        c2g.C_CommitFight.data commit = Job.Game.Got<c2g.C_CommitFight.data>(0x05, 0x10);
        Assert.Equal(0, commit.res);
        Assert.Equal(2, commit.star);
        Assert.True(Job.Until(() => Job.Open<WinWindow>()), "the win window did not open");
        Assert.True(Job.Until(() => Job.Widget("WinWindow/Container_Btn/Btn_NextLevel").GetComponent<UIButton>().isEnabled), "the win window keeps its buttons off");
        Job.Click("WinWindow/Container_Btn/Btn_NextLevel");
        Assert.True(Job.Until(() => Singleton<StageMgr>.Instance.GameScene == GameStage.City && !Singleton<StageMgr>.Instance.isLoading), "the city did not open");
    }
}
