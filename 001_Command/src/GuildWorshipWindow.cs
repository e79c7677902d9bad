/*
 * Offers three ways to worship another guild member: normal for free, one costing gold, and one
 * costing crystal. OpenWorshipPlayer stores the target's cid, fills the three option groups from
 * the worship cost table and then opens the window. Each option checks in turn that today's
 * worship count is below the VIP allowance, that the VIP level requirement passes and, for the
 * paid options, that enough currency is held, before sending Send_WorshipPlayer. An
 * UpdateUniformItem message re-runs the fill so the price colours follow currency changes. The
 * server reply shows its reason and closes the window on success.
 */
using UnityEngine;
using core;
using c2g;

public class GuildWorshipWindow : BaseWindowWrapper<GuildWorshipWindow>
{
    private UIButton buttonClose;

    /// <summary>
    /// These three cost rows are assigned only in RefreshView, and the option callbacks read their
    /// VIP and price limits, so RefreshView must run before any option is clicked.
    /// </summary>
    private RefWorshipCost normalWorshipInfo;
    private RefWorshipCost goldWorshipInfo;
    private RefWorshipCost crystalWorshipInfo;
    /// <summary>
    /// The cid of the member being worshipped, set by OpenWorshipPlayer and sent with every option.
    /// </summary>
    private int currentWorship;
    WorshipGroup normalWorship = new WorshipGroup();
    WorshipGroup goldWorship = new WorshipGroup();
    WorshipGroup crystalWorship = new WorshipGroup();

    protected override void OnInitUIControlLogic()
    {
        base.OnInitUIControlLogic();
        buttonClose = uiPrefab.GetChildControl<UIButton>("Btn_Close");
        EventDelegate.Add(buttonClose.onClick, DoClose);

        normalWorship.InitGroup(uiPrefab.GetChildControl<Transform>("Container_Worship1").gameObject);
        goldWorship.InitGroup(uiPrefab.GetChildControl<Transform>("Container_Worship2").gameObject);
        crystalWorship.InitGroup(uiPrefab.GetChildControl<Transform>("Container_Worship3").gameObject);
    }

    protected override void OnPreOpen()
    {
        base.OnPreOpen();
        Singleton<ProtolHandler>.Instance.RegisterHandler(16, 40, OnWorshipPlayer);
        WinMsg.RegisterMsg(WinMsgType.UpdateUniformItem, RefreshView);
    }

    protected override void OnOpen()
    {
        base.OnOpen();
    }

    protected override void OnPreClose()
    {
        base.OnPreClose();
        Singleton<ProtolHandler>.Instance.UnregisterHandler(16, 40, OnWorshipPlayer);
        WinMsg.UnregisterMsg(WinMsgType.UpdateUniformItem, RefreshView);
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    private void NormalWorship()
    {
        if (CheckWorshipTimes())
        {
            // The VIP check runs only after the daily-count check passes, so a player at the limit
            // sees "WorshipLimit" and no other check runs.
            if (Singleton<PlayerInforMgr>.Instance.CheckConsumeVipLevel((int)normalWorshipInfo.MinVipLevel))
            { 
                Singleton<GuildMgr>.Instance.Send_WorshipPlayer(currentWorship, RewardActivityType.Normal);
            }
        }
    }

    private void GoldWorship()
    {
        if (CheckWorshipTimes())
        {
            if (Singleton<PlayerInforMgr>.Instance.CheckConsumeVipLevel((int)goldWorshipInfo.MinVipLevel))
            {
                // The gold cost is checked through ItemMgr at click time, separately from the
                // price colour set in RefreshView.
                if (ItemMgr.CheckItemCount(PrizeType.Gold, goldWorshipInfo.Money))
                {
                    Singleton<GuildMgr>.Instance.Send_WorshipPlayer(currentWorship, RewardActivityType.Gold);
                }
            }
        }
    }

    private void CrystalWorship()
    {
        if (CheckWorshipTimes())
        {
            if (Singleton<PlayerInforMgr>.Instance.CheckConsumeVipLevel((int)crystalWorshipInfo.MinVipLevel))
            {
                if (ItemMgr.CheckItemCount(PrizeType.Crystal, crystalWorshipInfo.Crystal))
                {
                    Singleton<GuildMgr>.Instance.Send_WorshipPlayer(currentWorship, RewardActivityType.Crystal);
                }
            }
        }
    }

    private bool CheckWorshipTimes()
    {
        // Used counts are compared strictly against the VIP allowance. For example, 3 used out of
        // 3 fails and shows "WorshipLimit".
        if (Singleton<DailyRefreshValueMgr>.Instance.GetDailyRefreshValue(DailyRefresh_ValueType.GuildBuy) < Singleton<PlayerInforMgr>.Instance.GetVipInfo().WorshipTimes)
            return true;
        else
        {
            GameMessage.ShowMessage("WorshipLimit");
            return false;
        }
    }

    /// <summary>
    /// Each option's text is built from the "WorshipTis" string, the option's currency name and its
    /// RewardActivity value. Each option's click is bound to its matching method.
    /// </summary>
    private void RefreshView(params object[] _objs)
    {
        normalWorshipInfo = Singleton<RefDataMgr>.Instance.worshipCost[(int)RewardActivityType.Normal];
        string content = GameMessage.GetLang("WorshipTis", GameMessage.GetLang("Normal"), normalWorshipInfo.RewardActivity);
        normalWorship.SetGroupValue(content, GameMessage.GetLang("Free"));
        normalWorship.SetOnClickCall(NormalWorship, false);

        goldWorshipInfo = Singleton<RefDataMgr>.Instance.worshipCost[(int)RewardActivityType.Gold];
        content = GameMessage.GetLang("WorshipTis", GameMessage.GetLang("MoneyName_Gold"), goldWorshipInfo.RewardActivity);
        goldWorship.SetGroupValue(content, goldWorshipInfo.Money.ToString());
        // The price turns red when funds fall short. For example, holding 500 gold against a cost
        // of 300 keeps it white.
        goldWorship.price.color = Singleton<PlayerInforMgr>.Instance.playerInfo.money >= goldWorshipInfo.Money ? Color.white : Color.red;

        goldWorship.SetOnClickCall(GoldWorship, false);

        crystalWorshipInfo = Singleton<RefDataMgr>.Instance.worshipCost[(int)RewardActivityType.Crystal];
        content = GameMessage.GetLang("WorshipTis", GameMessage.GetLang("MoneyName_Crystal"), crystalWorshipInfo.RewardActivity);
        crystalWorship.SetGroupValue(content, crystalWorshipInfo.Crystal.ToString());
        // Crystal uses the same colour rule as gold, compared against playerInfo.crystal.
        crystalWorship.price.color = Singleton<PlayerInforMgr>.Instance.playerInfo.crystal >= crystalWorshipInfo.Crystal ? Color.white : Color.red;

        crystalWorship.SetOnClickCall(CrystalWorship, false);
    }


    private void OnWorshipPlayer(RenreVio.NetworkPacket _msg)
    {
        c2g.S_GuildWorship.data data = _msg.GetPacketData<c2g.S_GuildWorship.data>();

        switch (data.reason)
        {
            case core.ProtoEnum.GuildWorshipResult.WORSHIP_SUCCESS:
                DoClose();
                break;
            default:
                break;
        }
        // The reason is shown after any close, so the player sees the outcome either way.
        GameMessage.ShowMessage(data.reason.ToString());
    }

    public void OpenWorshipPlayer(int _cid)
    {
        currentWorship = _cid;

        // The view is filled before DoOpen, so the cost rows and button callbacks are in place
        // before the window is visible.
        RefreshView();
        DoOpen();
    }

    public class WorshipGroup : UIGroup
    {
        public UILabelEx introduce;
        public UILabelEx price;

        public override void InitGroup(GameObject _parent)
        {
            base.InitGroup(_parent);
            // groupButton is a UIEventTrigger on the group's root object. AddMissingComponent
            // reuses an existing trigger instead of adding a second one.
            groupButton = NGUITools.AddMissingComponent<UIEventTrigger>(parent);

            introduce = _parent.GetChildControl<UILabelEx>("Lbl_Content");
            price = _parent.GetChildControl<UILabelEx>("Lbl_Price");
        }

        /// <summary>
        /// Only the two texts are set here. Price colour and click handling are applied separately
        /// by the window.
        /// </summary>
        public void SetGroupValue(string _intro, string _price)
        {
            introduce.text = _intro;
            price.text = _price;
        }
    }
}
