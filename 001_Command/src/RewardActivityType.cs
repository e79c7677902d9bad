/// <summary>
/// The guild worship kinds, which are also the ids of their rows in the worship cost table and
/// the kind sent with the worship request (C1028).
/// </summary>
public static class RewardActivityType
{
    public const int Normal = 1;
    public const int Gold = 2;
    public const int Crystal = 3;
}
