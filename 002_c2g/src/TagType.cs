/// <summary>
/// Tag kinds, numbered from Chat at 0 to HappySeven at 17, with no None entry.
/// </summary>
public enum TagType
{
    Chat,
    Task,
    Friend,
    Cultivate,
    Mail,
    Bag,
    Equip,
    Hero,
    Toggle,
    Divination,
    Activity,
    Challenge,
    PVP,
    Guild,
    Boss,
    ShopMarket,
    Championship,
    HappySeven
}
