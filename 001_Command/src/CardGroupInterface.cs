/// <summary>
/// Two contracts: one fills a group from a CardInfo, the other from an index and a RefCard, with
/// unlock defaulting to false.
/// </summary>
public interface CardGroupInterface
{
    void SetCardGroupValue(CardInfo _card);
}

public interface CardManualGroupInterface
{
    void SetCardGroupValue(int _index,RefCard _refCard,bool _unlock = false);
}
