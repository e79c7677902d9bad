/*
 * Keeps the client-side state of the invite-code feature and exchanges it with the server. Init
 * registers two reply handlers, the Send methods issue requests, and the handlers copy the code,
 * usage counts and reward history from replies into public fields. Every entry point returns early
 * while VersionMgr's openCallFriend flag is off.
 */
using UnityEngine;

using c2g;
using System.Collections.Generic;
using RenreVio;
using core;

public class CallFriendMgr : Singleton<CallFriendMgr> {

	public List<core.EntertainInfo.data> rewardList = new List<core.EntertainInfo.data>();

	public string code;				//邀请码
	public int useNum;				//已使用的邀请码次数
	public int lvTenUseNum;			//使用邀请码升到10级次数
	
	/// <summary>
	/// Handlers are registered only if the feature is open at the time of the call, while Clear
	/// unregisters them without checking the flag.
	/// </summary>
	public void Init() {
		if(!Singleton<VersionMgr>.Instance.openCallFriend) return;
	
		Singleton<ProtolHandler>.Instance.RegisterHandler (2, 43, OnEntertainCode, true);
		Singleton<ProtolHandler>.Instance.RegisterHandler (2, 45, OnAcceptEntertainPrize, true);
	}

	public void Clear() {
		Singleton<ProtolHandler>.Instance.UnregisterHandler (2, 43, OnEntertainCode);
		Singleton<ProtolHandler>.Instance.UnregisterHandler (2, 45, OnAcceptEntertainPrize);
	}

	void OnEntertainCode(RenreVio.NetworkPacket _msg) {
		if(!Singleton<VersionMgr>.Instance.openCallFriend) return;
		
		c2g.S_EntertainCode.data _data = _msg.GetPacketData<c2g.S_EntertainCode.data> ();
		// On failure the previous code, counts and list are kept, and only a message is shown.
		if(_data.success) {
			code = _data.code;
			useNum = _data.useTimes;
			lvTenUseNum = _data.lv10Count;
			// The server's history list replaces the local list by reference, which drops any
			// earlier local availability changes.
			rewardList = _data.history;
		}else{
			GameMessage.ShowMessage("GetCallFriendCodeFail");
		}
	}

	void OnAcceptEntertainPrize(RenreVio.NetworkPacket _msg) {
		if(!Singleton<VersionMgr>.Instance.openCallFriend) return;

		c2g.S_AcceptEntertainPrize.data _data = _msg.GetPacketData<c2g.S_AcceptEntertainPrize.data> ();
		if(_data.success) {
			int _len = rewardList.Count;
			// Only the first entry whose refId matches is marked unavailable, and with no match
			// the list stays unchanged.
			for(int i=0; i<_len; i++) {
				core.EntertainInfo.data _info = rewardList[i];
				if(_info.refId == _data.refId) {
					rewardList[i].available = false;
					break;
				}
			}
		}else{
			GameMessage.ShowMessage("GetCallFriendRewardFail");
		}
	}

	/// <summary>
	/// 请求邀请码
	/// </summary>
	public void Send_EntertainCode() {
		if(!Singleton<VersionMgr>.Instance.openCallFriend) return;

		Launch.session.Send(make_C022b_EntertainCode.Make());
	}

	/// <summary>
	/// 使用邀请码
	/// </summary>
	public void Send_UseEntertainCode(string code) {
		if(!Singleton<VersionMgr>.Instance.openCallFriend) return;

		Launch.session.Send(make_C022c_UseEntertainCode.Make(code));
	}

	/// <summary>
	/// 领取奖励
	/// </summary>
	/// <param name="refId">Ref identifier.</param>
	public void Send_AcceptEntertainPrize(int refId) {
		if(!Singleton<VersionMgr>.Instance.openCallFriend) return;
	
		Launch.session.Send(make_C022d_AcceptEntertainPrize.Make(refId));
	}
}
