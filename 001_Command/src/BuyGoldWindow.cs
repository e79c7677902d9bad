/*
 * Shows what the next gold purchase costs and pays, how many purchases are left, and a model
 * preview. The exchange button calls ActivityMgr.DoSacrifice, and the result comes back through a
 * network handler. That handler plays an animation on the preview, refreshes the labels and queues
 * floating reward tips. The window manager's update callback then shows the queued tips one at a
 * time, half a second apart. The handlers and update hooks are added in OnPreOpen and removed in
 * OnPreClose, so the window reacts only while it is open.
 */
using System.Collections.Generic;

using UnityEngine;


public class BuyGoldWindow : BaseWindowWrapper<BuyGoldWindow>
{
    #region 常量变量

    /// <summary>
    /// Chooses which template clones a tip: Normal shows only the gold label, Critical also fills
    /// the multiplier label under "Spt_More/Lbl_Time".
    /// </summary>
    public enum TipType
    {
        Normal,
        Critical
    }

    /// <summary>
    /// Holds strings that are already formatted for the labels; criticalTimes defaults to empty
    /// because Normal tips never read it.
    /// </summary>
    public class Tip
    {
        public string goldCount;
        public string criticalTimes;
        public TipType tipType;

        public Tip(TipType _tipType, string _goldCount, string _criticalTimes = "")
        {
            this.tipType = _tipType;
            this.goldCount = _goldCount;
            this.criticalTimes = _criticalTimes;
        }
    }

    /// <summary>
    /// Animation index passed together with the clip name to the preview when a purchase result
    /// arrives.
    /// </summary>
    private const int defAnimIdx = 1;

    #endregion

    #region 变量

    private UIButton btnClose;

    private UIButton btnOpenBox; //召唤

    private UILabelEx lblGold;

    private UILabelEx lblCrystal;

    private UILabelEx lblleftTimes;

    private ModelPreview avatarPreview;

    private UITexture avatar;

    private GameObject tipParent;
    private GameObject normalTip;
    private GameObject criticalTip;

    /// <summary>
    /// Countdown in real seconds; it starts at 0, so the first tip queued while the window is idle
    /// appears on the next Update.
    /// </summary>
    private float currentTime = 0;
    /// <summary>
    /// FIFO queue: AddTips appends to the end and Update takes from the front.
    /// </summary>
    private List<Tip> tips = new List<Tip>();
    private float intervalTime = 0.5f;

    #endregion

    #region 方法

    #region 初始方法

    protected override void OnInitUIControlLogic()
    {
        base.OnInitUIControlLogic();

        this.btnClose = this.uiPrefab.GetChildControl<UIButton>("Btn_Out");
        EventDelegate.Set(btnClose.onClick, new EventDelegate.Callback(Close));

        this.btnOpenBox = this.uiPrefab.GetChildControl<UIButton>("Btn_Exchange");
        EventDelegate.Set(btnOpenBox.onClick, new EventDelegate.Callback(Singleton<ActivityMgr>.Instance.DoSacrifice));

        this.lblGold = this.uiPrefab.GetChildControl<UILabelEx>("Lbl_Gold");
        this.lblCrystal = this.uiPrefab.GetChildControl<UILabelEx>("Lbl_Crystal");
        this.lblleftTimes = this.uiPrefab.GetChildControl<UILabelEx>("Lbl_Time");

        this.avatar = this.uiPrefab.GetChildControl<UITexture>("Spt_BossAvater");
        this.avatar.mainTexture = null;
        this.avatar.material = null;

        // The two tip labels act only as hidden templates; ShowTip clones them and never shows
        // them directly.
        this.normalTip = this.uiPrefab.GetChildControl<Transform>("Lbl_NormalTip").gameObject;
        normalTip.SetActive(false);
        this.criticalTip = this.uiPrefab.GetChildControl<Transform>("Lbl_CriticalTip").gameObject;
        criticalTip.SetActive(false);
    }

    #endregion

    #region 重载方法

    protected override void OnPreOpen()
    {
        base.OnPreOpen();

        // Each handler registered here has a matching UnregisterHandler in OnPreClose.
        Singleton<ProtolHandler>.Instance.RegisterHandler(2, 116, OnLoadSacrificeList, false);
        Singleton<ProtolHandler>.Instance.RegisterHandler(2, 7, OnPlayerVipChange, false);
        Singleton<ProtolHandler>.Instance.RegisterHandler(2, 114, OnSacrifice, false);

        // Update runs only between OnPreOpen and OnPreClose, so queued tips do not advance while
        // the window is closed.
        EventDelegate.Add(WindowManager.Instance.onUpdate, Update);
        EventDelegate.Add(Launch.OnClickReturn, DoClose);
    }

    protected override void OnPreClose()
    {
        base.OnPreClose();

        Singleton<ProtolHandler>.Instance.UnregisterHandler(2, 7, OnPlayerVipChange);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(2, 114, OnSacrifice);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(2, 116, OnLoadSacrificeList);

        EventDelegate.Remove(WindowManager.Instance.onUpdate, Update);
        EventDelegate.Remove(Launch.OnClickReturn, DoClose);
    }

    protected override void OnOpen()
    {
        base.OnOpen();

        RefreshWnd();
    }

    protected override void OnClose()
    {
        base.OnClose();

        // Drops live tip objects and pending tips, so a reopened window does not replay rewards
        // from an earlier session.
        ClearTipImmediate();

        // The preview is nulled after it is destroyed so that RefreshWnd builds a fresh one on the
        // next open.
        ModelPreviewManager.Instance.DestroyModelPreview(avatarPreview, avatar.gameObject, avatar);
        avatarPreview = null;
    }

    public void Update()
    {
        // With three tips queued at once, the first shows on this frame if currentTime is at or
        // below 0, the second about 0.5s later and the third about 1.0s later.
        currentTime -= RealTime.deltaTime;
        if (tips.Count > 0 && currentTime <= 0)
        {
            Tip toShow = tips[0];
            ShowTip(toShow);
            currentTime = intervalTime;
            tips.RemoveAt(0);
        }
    }

    #endregion

    #region 自定义方法

    private void RefreshWnd()
    {
        // The next purchase is numbered one past the purchases made so far; after 3 purchases,
        // gain and cost are looked up for purchase 4.
        int index = Singleton<ActivityMgr>.Instance.BuyGoldTimes + 1;

        int factor = RefFactor.GetRefFactor("BuyGoldFactor").Value;
        int sacrificeGold = RefSacrificeInfo.GetGetSacrificeTotalGain(index, 1);
        // Example: sacrificeGold 1000, teamLevel 50 and factor 20000 give 1000 + 50*20000/10000 =
        // 1100, and 2200 when the chest double-drop flag is 1.
        int totalGold = (int)(sacrificeGold + Singleton<PlayerInforMgr>.Instance.playerInfo.teamLevel * factor / 10000.0f);
        totalGold = Singleton<ActivityMgr>.Instance.doubleDropData.goldChestOpen == 1 ? totalGold * 2 : totalGold;
        lblGold.text = totalGold.ToString();

        int surplusTimes = Singleton<ActivityMgr>.Instance.SurplusBuyGoldTimes;
        int sacrificeTimes = Singleton<PlayerInforMgr>.Instance.GetVipInfo().MaxSacrificeCount;
        // NGUI color tags: the remaining count turns red when no purchases are left and yellow
        // otherwise, followed by the VIP maximum.
        if (surplusTimes == 0)
        {
            lblleftTimes.text = string.Format("[ff0000]{0}[-]/{1}", surplusTimes, sacrificeTimes);
        }
        else
        {
            lblleftTimes.text = string.Format("[fff000]{0}[-]/{1}", surplusTimes, sacrificeTimes);
        }

        lblCrystal.text = RefSacrificeInfo.GetSacrificeTotalCost(index, 1).ToString();

        // The preview is created once and reused on every refresh. If there is no card data it
        // stays null, and OnSacrifice then skips the animation.
        if (avatarPreview == null)
        {
            RefCard card = RefCard.GetCardData(410001);
            if (card != null)
            {
                avatarPreview = ModelPreviewManager.Instance.CreateModelPreview(card, avatar, null, false);
            }
        }
    }

    private void ShowTip(Tip _tip)
    {
        // Tip clones share one parent created on first use, so ClearTipImmediate can remove them
        // all at once.
        if (tipParent == null)
        {
            tipParent = NGUITools.AddChild(uiPrefab);
            tipParent.name = "TipParent";
        }

        GameObject tipObject = null;
        UILabelEx lbl,lbtTimes;
        float maxTweenTime = 0;

        switch (_tip.tipType)
        {
            case TipType.Normal:
                tipObject = NGUITools.AddChild(tipParent, normalTip);
                tipObject.transform.localPosition = normalTip.transform.localPosition;

                lbl = tipObject.GetComponent<UILabelEx>();
                lbl.text = _tip.goldCount;
                break;
            case TipType.Critical:
                tipObject = NGUITools.AddChild(tipParent, criticalTip);
                tipObject.transform.localPosition = normalTip.transform.localPosition;

                lbtTimes = tipObject.GetChildControl<UILabelEx>("Spt_More/Lbl_Time");
                lbl  = tipObject.GetComponent<UILabelEx>();
                lbl.text = _tip.goldCount;
                lbtTimes.text = _tip.criticalTimes;
                break;
            default:
                break;
        }

        tipObject.SetActive(true);
        // Resets the tweens on the clone and starts them, so each clone plays its animation from
        // the start.
        tipObject.ResetTween();
        tipObject.BeginTween();

        // Inactive children count too. Example: tweens with delay 0.2 and duration 1.0 plus delay
        // 0 and duration 0.8 give a lifetime of 1.2s before the clone is destroyed.
        List<UITweener> tweens = new List<UITweener>(tipObject.GetComponentsInChildren<UITweener>(true));

        foreach (UITweener tweener in tweens)
        {
            float curTime = tweener.delay + tweener.duration;
            maxTweenTime = Mathf.Max(maxTweenTime, curTime);
        }
        tipObject.Destroy(maxTweenTime);
    }

    private void AddTips(params Tip[] _tips)
    {
        // A null or empty argument leaves the queue unchanged.
        if (_tips == null || _tips.Length <= 0)
        {
            return;
        }

        for (int i = 0; i < _tips.Length; i++)
        {
            tips.Add(_tips[i]);
        }
    }

    private void ClearTipImmediate()
    {
        if (null != tipParent)
        {
            tipParent.DestroyImmediate();
        }

        tips.Clear();
    }

    private void OnPlayerVipChange(RenreVio.NetworkPacket _msg)
    {
        RefreshWnd();
    }

    private void OnSacrifice(RenreVio.NetworkPacket _msg)
    {
        c2g.S_Sacrifice.data packet = _msg.GetPacketData<c2g.S_Sacrifice.data>();
        // Failed results change nothing: no animation, no refresh and no tip.
        if (packet.res == core.ProtoEnum.GeneralErrorResult.GENERAL_SUCCESS)
        {
            bool isCritical = packet.sacrificeInfo.isCritical == 1;
            string aniaName = isCritical ? "UI_BuyGold_More" : "UI_BuyGold_Less";

            if (avatarPreview != null)
            {
                avatarPreview.PlayerDesignatedAnim(defAnimIdx, WrapMode.Once, aniaName);
            }

            // The refresh runs before the tip is queued, so the labels already show the next
            // purchase while the reward tip plays.
            RefreshWnd();

            string gold = ValueToTipString(packet.sacrificeInfo.goldCount);
            if (!isCritical)
            {
                AddTips(new Tip(TipType.Normal, gold));
            }
            else
            {
                string count = ValueToTipString(packet.sacrificeInfo.criticalTimes);
                AddTips(new Tip(TipType.Critical, gold, count));
            }
        }
    }

    private void OnLoadSacrificeList(RenreVio.NetworkPacket _msg)
    {
        RefreshWnd();
    }
    /// <summary>
    /// Turns a number into a string with "jb" before every digit. Example: 305 gives the format
    /// "jb{0}jb{1}jb{2}" with the digits '3','0','5', which yields "jb3jb0jb5". Zero or negative
    /// input yields an empty string.
    /// </summary>
    string ValueToTipString(int _value)
    {
        if (_value <= 0)
        {
            return string.Empty;
        }

        char[] chars = _value.ToString().ToCharArray();

        object[] args = new object[chars.Length];

        string toShow = string.Empty;
        for (int i = 0; i < chars.Length; i++)
        {
            toShow += "jb{" + i + "}";
            args[i] = chars[i];
        }

        return string.Format(toShow, args);
    }
    #endregion

    #endregion
}
