/// <summary>
/// Builds a boss fighter whose stats grow with the bossLevel held by CombatMgr. InitPassiveSkill
/// runs the base setup first, then adds card growth times bossLevel to base HP, attack and defence,
/// recomputes maxHP with maxHpPer and refills curHP; for example GrowMaxHp 50 at bossLevel 3 adds
/// 150 HP. It also sets warningRange as WatchRange/100 times FixWarningFactor. AddBossGrow adds
/// per-level growth in ten-thousandths to dodge, precision, parry, break-parry and both crit rates,
/// and InitAI installs a BossAI.
/// </summary>
public class BossFightObj : MobFightObj
{
    public override void Init(int _sid, int _cardId)
    {
        base.Init(_sid, _cardId);
    }

    protected override void InitAI()
    {
        ai = new BossAI(this);
    }

    protected override void InitPassiveSkill()
    {
        base.InitPassiveSkill();

        RefCard refCard = RefCard.GetCardData(cardId);
        if (refCard == null)
        {
            return;
        }

        //先计算成长值，可能影响到下面
        baseMaxHP += refCard.GrowMaxHp*Singleton<CombatMgr>.Instance.bossLevel;
        maxHP = baseMaxHP*(1+ maxHpPer);
        curHP = maxHP;

        baseAtk += refCard.GrowAttack *Singleton<CombatMgr>.Instance.bossLevel;
        baseDef += refCard.GrowDefense*Singleton<CombatMgr>.Instance.bossLevel;
        //警戒范围,因为Boss也取不到这个值，这里作相应的初始化
        warningRange = (float)refCard.WatchRange / 100f * Singleton<GeneralDefine>.Instance.FixWarningFactor;
    }

    public void AddBossGrow(RefBossLevel refBossLevel)
    {
        doDge+= (float)refBossLevel.GrowDodge * (float)Singleton<CombatMgr>.Instance.bossLevel / 10000f;
        percision += (float)refBossLevel.GrowPercision * (float)Singleton<CombatMgr>.Instance.bossLevel / 10000f;
        parry += (float)refBossLevel.GrowParry * (float)Singleton<CombatMgr>.Instance.bossLevel / 10000f;
        breakParry += (float)refBossLevel.GrowBreakParry * (float)Singleton<CombatMgr>.Instance.bossLevel / 10000f;
     
        critResistRate += (float)refBossLevel.GrowCritResistRate * (float)Singleton<CombatMgr>.Instance.bossLevel / 10000f;
        critRate += (float)refBossLevel.GrowCritRate * (float)Singleton<CombatMgr>.Instance.bossLevel / 10000f;
    }
}
