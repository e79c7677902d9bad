/// <summary>
/// The activities that the activity notice can announce; each member has the name of its
/// ActivityType.
/// </summary>
public enum ActNoticeType
{
    None,
    PerdayConsume,
    AccumRecharge,
    OnceRecharge,
    TimeLimitDrawCard,
    RechargeLottery,
    ConsumeLottery,
    FlameGoldRank,
}
