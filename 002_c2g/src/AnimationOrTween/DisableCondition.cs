/*
 * Whether to disable afterwards; uses the same -1, 0, 1 values as Direction.
 */
namespace AnimationOrTween
{
    public enum DisableCondition
    {
        DisableAfterReverse = -1,
        DoNotDisable = 0,
        DisableAfterForward = 1
    }
}
