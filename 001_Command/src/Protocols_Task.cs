/// <summary>
/// Task enums: task kinds 1 to 23 with 0 as None, task progress states, and task categories.
/// </summary>
public enum TaskInfo
{
    None = 0,
    CompleteNormalLevel = 1,
    CompleteEliteLevel = 2,
    TryArena = 3,
    TryAugury = 4,
    HelpToKillBoss = 5,
    PickUpActivity = 6,
    TryWorldBoss = 7,
    CompleteEndlessLevel = 8,
    CompleteTestLevel = 9,
    ReinforceEquipment = 10,
    MonthCardCrystal = 11,
    TryGoldTree = 12,
    BuyGold = 13,
    GivePowerAt12 = 14,
    GivePowerAt18 = 15,
    PermanentCardCrystal = 16,
    DustConsumption = 17,
    TalentUpgrade = 18,
    TjarenaWin = 19,
    ElementWin = 20,
    BuyingTime = 21,
    FacebookShare = 22,
    FacebookGift = 23,
}

public enum TaskStateType
{
    Unknown = 0,
    UnReach = 1,
    Reach = 2,
    Recieved = 3,
    /// <summary>
    /// Equals the number of states before it, 0 to 3.
    /// </summary>
    Count = 4,
}

/// <summary>
/// Categories start at 0 with no None member, so a zeroed field reads as MainTask.
/// </summary>
public enum TaskType
{
    MainTask = 0,
    Achievement = 1,
    ActivityTask = 2,
    Competitive = 3,
    TJCompetitive = 4,
}
