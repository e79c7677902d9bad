/*
 * Names one integer code, S_COMPOSITE_ITEM_NTF, set explicitly to 3 in c2g.
 */
namespace c2g
{
    public enum ActionID
    {
        S_COMPOSITE_ITEM_NTF = 3,
    }
}
