/// <summary>
/// Channel tags where None is zero, so an unset value reads None.
/// </summary>
public enum ChannelType
{
    None,
    CNYYB,
    CN360
}
