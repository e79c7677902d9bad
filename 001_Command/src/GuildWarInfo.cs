/*
 * Stores guild war state, score, rank and signup count from the server, and turns the server's
 * relative remaining seconds into a local deadline.
 */
using System;
using c2g;
using core;

public class GuildWarInfo
{
	public int score;

	public int rank;

	public int signupCount;

	public GuildWarState state = GuildWarState.Close;

	public DateTime stageDueTime = DateTime.Now;

	public void SetData(core.GWGuildWarInfo.data _data)
	{
		this.state = (GuildWarState)_data.status;
		this.score = _data.score;
		this.rank = _data.rank;
		this.signupCount = _data.signupCount;
		this.stageDueTime = DateTime.Now.AddSeconds((double)_data.remainTime);
	}

	public int GetRemainTime()
	{
		// Rounds toward zero and turns negative once the deadline has passed.
		return (int)this.stageDueTime.Subtract(DateTime.Now).TotalSeconds;
	}
}
