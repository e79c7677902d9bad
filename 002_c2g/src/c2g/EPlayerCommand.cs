/*
 * Names command code 3 as an enum member of EPlayerCommand.
 */
namespace c2g
{
    public enum EPlayerCommand
    {
        ID_S_PLAYER_CURRENCY = 3,
    }
}
