/// <summary>
/// Task goals, numbered implicitly from None at 0 to MonthCardCrystal3 at 27. Because values follow
/// declaration order, MonthCardCrystal2 and MonthCardCrystal3 sit at 26 and 27, far from
/// MonthCardCrystal at 11.
/// </summary>
public enum TaskInfo
{
    None,
    CompleteNormalLevel,
    CompleteEliteLevel,
    TryArena,
    TryAugury,
    HelpToKillBoss,
    PickUpActivity,
    TryWorldBoss,
    CompleteEndlessLevel,
    CompleteTestLevel,
    ReinforceEquipment,
    MonthCardCrystal,
    TryGoldTree,
    BuyGold,
    GivePowerAt12,
    GivePowerAt18,
    PermanentCardCrystal,
    DustConsumption,
    TalentUpgrade,
    TjarenaWin,
    ElementWin,
    BuyingTime,
    FacebookShare,
    FacebookGift,
    HelpFriendKillBoss,
    BuyPower,
    MonthCardCrystal2,
    MonthCardCrystal3
}
