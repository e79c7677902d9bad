/*
 * Collects limited gift-bag offers pushed by the server under protocol group 12 and shows them one
 * at a time in KrLimitBagWindow. OnGetGiftInfo turns each offer into a GiftBagInfo and queues it,
 * setting isShowWnd; ShowWnd then opens the window for the next queued offer and exposes it
 * through giftBagInfo. A purchase reply opens the reward window and closes the offer window, and
 * Co_LoadImg fetches an offer image.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using c2g;
using core;
using RenreVio;

public class ItemInfo {
    public int count;
    public int gainTime;
    public RefItem refItem;

    public ItemInfo() { }

    public void SetData(core.ItemInfo.data _data) {
        count = _data.count;
        gainTime = _data.gainTime;
        refItem = RefItem.GetRefItem(_data.itemId);
    }
}

public class GiftBagInfo {
    public int startTime;
    public int endTime;
    public List<GiftItem> giftList = new List<GiftItem>();

    public class GiftItem {
        public int giftID;
        public int surplusTimes;
        public string imageURL;

        public GiftItem(int _giftID, int _surplusTime, string _url) {
            this.giftID = _giftID;
            this.surplusTimes = _surplusTime;
            this.imageURL = _url;
        }
    }
}

public class KrLimitBagMgr : Singleton<KrLimitBagMgr>
{
    public bool isShowWnd = false;
    /// <summary>
    /// Index of the next queued offer to show; it only grows, so an offer is shown at most once.
    /// </summary>
    private int indexWnd = 0;
    private List<GiftBagInfo> giftBagInfoList;
    public GiftBagInfo giftBagInfo;

    public void Init() {
        giftBagInfoList = new List<GiftBagInfo>();
        giftBagInfoList.Clear();
        Singleton<ProtolHandler>.Instance.RegisterHandler(12, 240, this.OnGetGiftInfo, true);
        Singleton<ProtolHandler>.Instance.RegisterHandler(12, 241, this.OnBuyCrystalRes, true);
    }
    
    public void Clear() {
        // Handlers are removed only when VersionMgr.Instance.krPopupGift is true.
        if (Singleton<VersionMgr>.Instance.krPopupGift) {
            Singleton<ProtolHandler>.Instance.UnregisterHandler(12, 240, this.OnGetGiftInfo);
            Singleton<ProtolHandler>.Instance.UnregisterHandler(12, 241, this.OnBuyCrystalRes);
        }
    }

    private void OnGetGiftInfo(NetworkPacket _msg) {
        c2g.S_KRPopupGiftPanel.data _data = _msg.GetPacketData<c2g.S_KRPopupGiftPanel.data>();
        core.KRPopupGift.data _info = _data.info;
        // An offer without gift ids is logged and dropped, so nothing is queued and isShowWnd is
        // left unchanged.
        if (_info.giftID == null || _info.giftID.Count == 0) {
            Debug.LogError("0x0c, 0xf0--->礼包ID列表为空");
            return;
        }
        GiftBagInfo _giftBagInfo = new GiftBagInfo();
        this.SetGiftBagInfo(_giftBagInfo, _info);
        giftBagInfoList.Add(_giftBagInfo);
        isShowWnd = true;
    }

    private void OnBuyCrystalRes(NetworkPacket _msg) {
        c2g.S_KRPopupGiftBuySuccess.data _data = _msg.GetPacketData<c2g.S_KRPopupGiftBuySuccess.data>();
        RefUniformItem _item = RefUniformItem.GetRef(_data.giftid);
        RewardStruct _rewardItem = new RewardStruct(_item,1);
        BaseWindowWrapper<GetRewardWindow>.Open();
        BaseWindowWrapper<GetRewardWindow>.instance.SetData(new RewardStruct[] { _rewardItem });
        BaseWindowWrapper<KrLimitBagWindow>.Close();
    }

    public void SetGiftBagInfo(GiftBagInfo _giftBagInfo, core.KRPopupGift.data _info) {
        _giftBagInfo.startTime = _info.beginTime;
        _giftBagInfo.endTime = _info.endTime;
        // Only indices present in both giftID and buyTimes become items, and each item's remaining
        // count is buyLimit minus that gift's buyTimes.
        int _count = Mathf.Min(_info.giftID.Count, _info.buyTimes.Count);
        string[] imageURLStrs = _info.imageURL.Split(';');
        _giftBagInfo.giftList.Clear();
        for (int i = 0; i < _count; i++) {
            // A gift past the last URL reuses the last one: three gifts with imageURL "a;b" get a,
            // b and b.
            int _urlIndex = Mathf.Min(i, imageURLStrs.Length - 1);
            GiftBagInfo.GiftItem _giftItem = new GiftBagInfo.GiftItem(_info.giftID[i], _info.buyLimit - _info.buyTimes[i], imageURLStrs[_urlIndex]);
            _giftBagInfo.giftList.Add(_giftItem);
        }
    }

    public void ShowWnd() {
        // Offers with no items are skipped by recursing to the next index; once the queue is
        // exhausted nothing opens.
        if (indexWnd >= giftBagInfoList.Count) {
            return;
        }
        // After this call giftBagInfo holds the offer being shown.
        giftBagInfo = giftBagInfoList[indexWnd];
        if (giftBagInfo.giftList.Count <= 0) {
            indexWnd++;
            ShowWnd();
            return;
        }
        BaseWindowWrapper<KrLimitBagWindow>.Open();
        indexWnd++;
    }

    public IEnumerator Co_LoadImg(string _shortUrl, Action<Texture> _onComplete) {
        // Must run as a coroutine; it calls _onComplete only when the download has no error and
        // produced a texture.
        WWW _www = new WWW(_shortUrl);
        yield return _www;
        if (_www.error != null) {
            Debug.LogError("WWW download had an error:" + _www.error);
            yield break;
        }
        if (_www.texture != null) {
            _onComplete(_www.texture);
        }
    }
}
