/*
 * Client-side copies of boss level records from the server: a shared base holds the server id and
 * the boss table row, and two subclasses hold live fight state and prize state. Each is filled by
 * its SetData from a protocol data object.
 */
using UnityEngine;
using System;
using core;

public class BossData {
	public int sId;
	public RefBossLevel refData;
}

public class BossLevelInfo : BossData {
	public int attempts;
	public int bossGrade;
	public DateTime expiredTime;
	public int hp;
	public int ownerId;
    public bool isShared;

    public void SetData(core.BossLevelInfo.data info) {
        sId = info != null ? info.sId : 0;
        attempts = info != null ? info.attempts : 0;
        bossGrade = info != null ? info.bossGrade : 0;
        // The server value is used as a millisecond offset from now, so an expiredTime of 60000
        // gives a local time one minute after this call.
        expiredTime = DateTime.Now.AddMilliseconds(info != null ? info.expiredTime : 0);
        hp = info != null ? info.hp : 0;
        ownerId = info != null ? info.ownerId : 0;

        isShared = info.isShared;

        // refData is looked up from the static boss table by refId on every refresh.
        refData = RefBossLevel.GetRefBossLevel(info.refId);
    }
}

public class BossPrizeInfo : BossData {
	public int ownerId;
	public bool isMulti;
	public int bossGrade;
	public DateTime expiredTime = DateTime.Now;

    public void SetData(core.BossLevelInfoForPrize.data info) {
        sId = info != null ? info.sId : 0;
        ownerId = info != null ? info.ownerId : 0;
        isMulti = info != null ? info.isMulti : false;
        expiredTime = DateTime.Now.AddMilliseconds(info != null ? info.expiredTime : 0);
        bossGrade = info != null ? info.bossGrade : 0;

        refData = RefBossLevel.GetRefBossLevel(info.refId);
    }
}
