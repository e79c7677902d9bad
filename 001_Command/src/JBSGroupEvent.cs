/// <summary>
/// Group events: None is 0, JBSEvent_Join 1 and JBSEvent_Advance 2.
/// </summary>
public enum JBSGroupEvent
{
    None,
	JBSEvent_Join,
	JBSEvent_Advance
}
