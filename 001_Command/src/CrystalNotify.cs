/*
 * Schedules local notifications. Each configured entry whose saved switch is on is registered at
 * its hour today. A one-off energy-full notice is also registered while the recovery time is still
 * ahead and activity is below its maximum. Both paths end in the DateTime overload of
 * RegisterNotification.
 */
using UnityEngine;
using System;

public class CrystalNotify : Singleton<CrystalNotify> 
{
	public void BeginNotification()
	{
		foreach(RefNotification _ref in Singleton<RefDataMgr>.Instance.notification.Values)
		{
			string key = string.Format(ConstValue.NOTI_SWITCH_KEY, _ref.ID);
			// When nothing is saved under the entry's key, the entry's own State is the default;
			// only a stored 1 counts as on.
			bool state = PlayerPrefs.GetInt(key, _ref.State ? 1 : 0) == 1;
			if(state)
			{
				RegisterNotification(_ref.GetContent(),_ref.Hour,_ref.Repeat);
			}
		}

		if(Singleton<DailyRefreshValueMgr>.Instance.powerRecoverRefreshInfo!=null &&
		   Singleton<PlayerInforMgr>.Instance.playerInfo!=null)
		{
			double remainsec = Singleton<DailyRefreshValueMgr>.Instance.powerRecoverRefreshInfo.fullActivityRemainTime.Subtract(System.DateTime.Now).TotalSeconds;
			if(remainsec>0 && Singleton<PlayerInforMgr>.Instance.playerInfo.activity<Singleton<PlayerInforMgr>.Instance.GetMaxActivity())
			{
				RegisterNotification(GameMessage.GetLang("NotifyEnergyFull"),Singleton<DailyRefreshValueMgr>.Instance.powerRecoverRefreshInfo.fullActivityRemainTime,false);
			}
		}
		
	}

	public void ClearNotification()
	{
	}

	public void RegisterNotification(string _content, int _hour, bool _repeat)
	{
		int year = DateTime.Now.Year;
		int month = DateTime.Now.Month;
		int day = DateTime.Now.Day;

		// Uses today's date. An hour outside 0–23 makes the DateTime constructor throw.
		DateTime dt = new DateTime(year,month,day,_hour,0,0);		

		RegisterNotification(_content,dt,_repeat);
	}

	public void RegisterNotification(string _content, DateTime _time, bool _repeat)
	{
        if (!Singleton<VersionMgr>.Instance.androidLocalPush) return;
	}

}
