/*
 * Holds an opcode as a const, so its value is compiled into callers.
 */
namespace c2g
{
    public static class OPCODE
    {
        public const int DRAW_RANDOM_CARDS_SACK = 3;
    }
}
