/*
 * Two choices: DoNothing is 0 and EnableThenPlay is 1, in declaration order.
 */
namespace AnimationOrTween
{
    public enum EnableCondition
    {
        DoNothing,
        EnableThenPlay
    }
}
