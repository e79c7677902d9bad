/// <summary>
/// Three entries valued 0, 1 and 2 in declaration order.
/// </summary>
public enum TestEnum
{
    None,
    One,
    Two
}
