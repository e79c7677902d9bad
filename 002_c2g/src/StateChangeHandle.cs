/// <summary>
/// How a state change is handled: none, immdediate or wait.
/// </summary>
public enum StateChangeHandle
{
    none,
    immdediate,
    wait
}
