/// <summary>
/// Holds announcement rows with ID, Title and Content, read by LoadByLine.
/// </summary>
public class RefAnnouncement : RefBase
{
    public int ID;

    public string Title;

    public string Content;

    public RefAnnouncement()
    {
    }

    public override string GetFirstKeyName()
    {
        return "ID";
    }

    public override void LoadByLine(System.Collections.Generic.Dictionary<string, string> _value, int _line)
    {
        base.LoadByLine(_value, _line);
        this.ID = this.GetInt("ID");
        this.Title = this.GetString("Title");
        this.Content = this.GetString("Content");
    }

    public static RefAnnouncement GetRef(int _id)
    {
        RefAnnouncement result = null;
        return result;
    }

    public static int ComparerNotice(RefAnnouncement _x, RefAnnouncement _y)
    {
        // Comparison for List.Sort that orders announcements by ascending ID; both arguments must
        // be non-null.
        return _x.ID.CompareTo(_y.ID);
    }
}
