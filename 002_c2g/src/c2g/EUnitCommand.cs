/*
 * Gives typed names to two unit command codes, 25 and 30.
 */
namespace c2g
{
    public enum EUnitCommand
    {
        ID_S_CARD_REBIRTH = 25,
        ID_S_EQUIP_REBIRTH = 30,
    }
}
