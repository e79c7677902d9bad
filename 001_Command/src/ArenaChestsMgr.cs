using System.Collections.Generic;
using RenreVio;

/// <summary>
/// The guess-chest prizes of the last arena and sky-arena fight: the server fixes the prize the
/// player gets and two others shown in the chests not picked.
/// </summary>
public class ArenaChestsMgr : Singleton<ArenaChestsMgr>
{
    public GuessChestData arenaChest = new GuessChestData();
    public GuessChestData skyArenaChest = new GuessChestData();

    public void Init()
    {
        Singleton<ProtolHandler>.Instance.RegisterHandler(6, 64, OnGuessChestPrize, true);
    }

    public void Clear()
    {
        Singleton<ProtolHandler>.Instance.UnregisterHandler(6, 64, OnGuessChestPrize);
        arenaChest = new GuessChestData();
        skyArenaChest = new GuessChestData();
    }

    /// <summary>
    /// arenaType 0 is the ranked arena, 1 the sky arena.
    /// </summary>
    void OnGuessChestPrize(NetworkPacket _msg)
    {
        c2g.S_GuessChestPrize.data data = _msg.GetPacketData<c2g.S_GuessChestPrize.data>();
        GuessChestData chest = new GuessChestData();
        List<RewardStruct> obtain = RefReward.GetRewardList(new List<core.UniformItem.data> { data.obtain });
        chest.obtainReward = obtain.Count > 0 ? obtain[0] : null;
        chest.otherRewards = RefReward.GetRewardList(data.others);
        if (data.arenaType == 1)
            skyArenaChest = chest;
        else
            arenaChest = chest;
    }
}

public class GuessChestData
{
    public RewardStruct obtainReward;
    public List<RewardStruct> otherRewards = new List<RewardStruct>();
}
