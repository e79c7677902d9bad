/// <summary>
/// Task progress states; Count is last, so its value, 4, counts the others.
/// </summary>
public enum TaskStateType
{
    Unknown,
    UnReach,
    Reach,
    Recieved,
    Count
}
