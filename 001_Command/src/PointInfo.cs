/// <summary>
/// Shared base for point data: SetData stores the id and looks up the static stronghold, then its
/// quality record, skipping quality when no stronghold matches.
/// </summary>
public class PointInfo
{
	public int id;

	public int guildID;

	public RefGuildStrongHold strongHold;

	public RefGuildStrongHoldQuality strongHoldQuality;

	public string ownerGuildName = string.Empty;

	protected void SetData(int _id)
	{
		this.id = _id;
		this.strongHold = RefGuildStrongHold.GetStrongHold(_id);
		if (this.strongHold == null)
		{
			return;
		}
		this.strongHoldQuality = RefGuildStrongHoldQuality.GetStrongHold(this.strongHold.Quality);
	}
}
