/// <summary>
/// UI animation kinds; GradualCAndScaleT, at 3, combines the two kinds before it.
/// </summary>
public enum UIAnimType
{
    None,
    GradualChange,
    ScaleTransform,
    GradualCAndScaleT,
    MoveOffset
}
