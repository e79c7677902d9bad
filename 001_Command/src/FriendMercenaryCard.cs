/// <summary>
/// A friend's leader card that can be hired into the normal team for one fight.
/// </summary>
public class FriendMercenaryCard : CardInfo
{
	public string friendName = string.Empty;
	// 雇佣价格
	public int price;
	// 好友获得的分成
	public int givePer;
	// 雇佣冷却(秒)
	public int cd;
}
