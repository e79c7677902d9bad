
/// <summary>
/// Holds one public gold counter, starting at zero.
/// </summary>
public class DungeonCollection
{
    public int gold = 0;
}
