/// <summary>
/// Holds one activity-notice row: LoadByLine copies the act_ID, Key and pic_url columns as strings,
/// and GetFirstKeyName reports ID as the key column.
/// </summary>
public class RefActNotice : RefBase
{
    public string act_ID;

    public string key;

    public string pic_url;

    public RefActNotice()
    {
    }

    public override string GetFirstKeyName()
    {
        return "ID";
    }

    public override void LoadByLine(System.Collections.Generic.Dictionary<string, string> _value, int _line)
    {
        base.LoadByLine(_value, _line);
        this.act_ID = this.GetString("act_ID");
        this.key = this.GetString("Key");
        this.pic_url = this.GetString("pic_url");
    }
}
