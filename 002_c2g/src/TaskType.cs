/// <summary>
/// Task categories, from MainTask at 0 to TJCompetitive at 4.
/// </summary>
public enum TaskType
{
    MainTask,
    Achievement,
    ActivityTask,
    Competitive,
    TJCompetitive
}
