/*
 * Extends PointInfo with a stronghold's live state from a server record: it resolves static data
 * from the id first, then copies state, owner, timer, challenger, signups and garrison count.
 */
using System.Collections.Generic;
using core;

public class StrongHoldInfo : PointInfo
{
	public StrongHoldState state;

	public int surplusTime;

	public core.PlayerRankInfo.data challenger;
    
    public int garrisonCount;
 
	public List<int> signGuildList = new List<int>();

	public void SetData(core.GuildStrongHold.data _data)
	{
		base.SetData(_data.id);
		this.state = (StrongHoldState)_data.state;
		this.guildID = _data.guildID;
		this.ownerGuildName = _data.guildName;
		this.surplusTime = _data.leftSec;
		this.challenger = _data.challenger;
		this.signGuildList = _data.registedGuildId;
        this.garrisonCount = _data.garrisonCount;
    }
}
