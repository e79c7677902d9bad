/// <summary>
/// Three members, None, One and Two, equal to 0, 1 and 2.
/// </summary>
public enum TestEnum
{
    None = 0,
    One = 1,
    Two = 2,
}
