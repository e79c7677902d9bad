/*
 * Playback direction; the signed values make Reverse and Forward opposites, with Toggle at zero.
 */
namespace AnimationOrTween
{
    public enum Direction
    {
        Reverse = -1,
        Toggle = 0,
        Forward = 1
    }
}
