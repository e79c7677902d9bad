/// <summary>
/// Element level: a normal stage fought with the normal team; the outcome goes to the element
/// level manager, which opens the reward choice or the lose window.
/// </summary>
public class ElementDungeon : NormalDungeon
{
    public ElementDungeon()
    {
        dungeonType = DungeonType.Element;
    }

    protected override void SendWinMsg()
    {
        ElementLevelMgr.Instance.Send_C0562_CommitElemLevel(true, checks);
    }

    protected override void SendLostMsg()
    {
        ElementLevelMgr.Instance.Send_C0562_CommitElemLevel(false, checks);
    }
}
