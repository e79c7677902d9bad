/*
 * Declares two SERVER_CONST members, with values 1 and 2.
 */
namespace c2g
{
    public enum SERVER_CONST
    {
        S_QueryDBConstGame = 1,
        S_DBConstGameValueChg = 2,
    }
}
