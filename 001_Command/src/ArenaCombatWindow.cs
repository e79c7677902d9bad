/*
 * Shows a two-sided arena battle: four main slots and three reserve slots for each of the attacker
 * and the defender, plus names, team power and a countdown. OnInitUIControlLogic binds the prefab
 * children once. InitCombatWindow then registers the message handlers, fills the header and ties
 * the shade fade and the window opening to the loading window's pre-close callback. During the
 * fight, player-view messages map each sid to a slot in teamList, which HP and death messages then
 * update. EndFight closes the window, and OnClose unregisters the handlers, blanks every slot and
 * empties teamList.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 演武战斗
/// </summary>
public class ArenaCombatWindow : BaseWindowWrapper<ArenaCombatWindow>
{
    #region 组件
    /// <summary>
    /// 攻击者信息
    /// </summary>
    List<ArenaCombatViewGroup> attackView = new List<ArenaCombatViewGroup>(new ArenaCombatViewGroup[4]);
    /// <summary>
    /// 防御者信息
    /// </summary>
    List<ArenaCombatViewGroup> defenseView = new List<ArenaCombatViewGroup>(new ArenaCombatViewGroup[4]);
    /// <summary>
    /// 攻击者替补
    /// </summary>
    List<UISprite> attackReserveView = new List<UISprite>(new UISprite[3]);
    /// <summary>
    /// GameObjects of the reserve slots TeamMember_5 to TeamMember_7, matched by index to
    /// attackReserveView; OnRefreshReserveView shows or hides them.
    /// </summary>
    List<GameObject> attackReserveGoList = new List<GameObject>();
    /// <summary>
    /// 防御者替补
    /// </summary>
    List<UISprite> defenseReserveView = new List<UISprite>(new UISprite[3]);
    /// <summary>
    /// GameObjects of the defender's reserve slots, matched by index to defenseReserveView in the
    /// same way as the attacker's list.
    /// </summary>
    List<GameObject> defenseReserveGoList = new List<GameObject>();
    /// <summary>
    /// 进击名称
    /// </summary>
    private UILabelEx attackName;
    /// <summary>
    /// 防御名称
    /// </summary>
    private UILabelEx defenseName;
    /// <summary>
    /// 进击战力
    /// </summary>
    private UILabelEx attackPower;
    /// <summary>
    /// 防御战力
    /// </summary>
    private UILabelEx defensePower;
    /// <summary>
    /// 屏蔽点击用的全屏按钮
    /// </summary>
    private UIEventTrigger BGEvent;
    /// <summary>
    /// 黑幕
    /// </summary>
    private TweenAlpha shade;
    /// <summary>
    /// 战斗时间
    /// </summary>
    private UILabelEx lblTime;
    /// <summary>
    /// 队伍列表
    /// </summary>
    Dictionary<int , ArenaCombatViewGroup> teamList = new Dictionary<int,ArenaCombatViewGroup>();
    #endregion

    #region InitGroup
    /// <summary>
    /// Binds every control used later, so it must run before InitCombatWindow writes to the labels.
    /// </summary>
    protected override void OnInitUIControlLogic()
    {
        base.OnInitUIControlLogic();

        attackName = uiPrefab.GetChildControl<UILabelEx>("Lbl_VS/Lbl_ChallengerName");
        defenseName = uiPrefab.GetChildControl<UILabelEx>("Lbl_VS/Lbl_LeiZhuName");
        attackPower = uiPrefab.GetChildControl<UILabelEx>("Lbl_VS/Lbl_ChallengerPower");
        defensePower = uiPrefab.GetChildControl<UILabelEx>("Lbl_VS/Lbl_LeiZhuPower");

        // Slot i binds to TeamMember_{i+1}, so TeamMember_1 to TeamMember_4; passing null blanks
        // each slot until a RefreshPlayerView message fills it.
        for (int i = 0; i != attackView.Count; i++)
        {
            attackView[i] = new ArenaCombatViewGroup();
            string path = string.Format("Challenger/TeamMember_{0}", i + 1);
            attackView[i].InitGroup(uiPrefab.GetChildControl<Transform>(path).gameObject);
            attackView[i].SetCardGroupValue(null);
        }

        // Add appends rather than assigning by index, so clearing first keeps this list the same
        // length as attackReserveView and aligned with it.
        attackReserveGoList.Clear();
        for (int i = 0; i != attackReserveView.Count; i++)
        {
            // Reserve slots are numbered after the four main slots: i = 0 gives TeamMember_5 and i
            // = 2 gives TeamMember_7.
            int cnt = 4 + i + 1;
            string path = string.Format("Challenger/TeamMember_{0}/Spt_Portrait", cnt);
            attackReserveView[i] = uiPrefab.GetChildControl<UISprite>(path);
            attackReserveGoList.Add(uiPrefab.GetChildControl<Transform>("Challenger/TeamMember_" + cnt).gameObject);
        }

        for (int i = 0; i != defenseView.Count; i++)
        {
            defenseView[i] = new ArenaCombatViewGroup();
            string path = string.Format("LeiZhu/TeamMember_{0}", i + 1);
            defenseView[i].InitGroup(uiPrefab.GetChildControl<Transform>(path).gameObject);
            defenseView[i].SetCardGroupValue(null);
        }

        defenseReserveGoList.Clear();
        for (int i = 0; i != attackReserveView.Count; i++)
        {
            int cnt = 4 + i + 1;
            string path = string.Format("LeiZhu/TeamMember_{0}/Spt_Portrait", cnt);
            defenseReserveView[i] = uiPrefab.GetChildControl<UISprite>(path);
            defenseReserveGoList.Add(uiPrefab.GetChildControl<Transform>("LeiZhu/TeamMember_" + cnt).gameObject);
        }

        shade = uiPrefab.GetChildControl<TweenAlpha>("Spt_Shade");

        lblTime = uiPrefab.GetChildControl<UILabelEx>("Lbl_VS/Lbl_Time");
    }

    /// <summary>
    /// 初始化战斗界面
    /// </summary>
    public void InitCombatWindow()
    {
        // These six registrations are matched by the six UnregisterMsg calls in OnClose.
        Send.RegisterMsg(SendType.EndFight, OnEndFight);
        Send.RegisterMsg(SendType.RefreshPlayerView, OnCreatPlayerView);
        Send.RegisterMsg(SendType.RefreshReserve, OnRefreshReserveView);
        Send.RegisterMsg(SendType.HpChange, OnHPChangeView);
        Send.RegisterMsg(SendType.CmdDie, OnDieRefresh);
        Send.RegisterMsg(SendType.ChangeBattleTime, OnChangeArenaTime);

        attackName.text = Singleton<ArenaCombatMgr>.Instance.attackInfo.name;
        defenseName.text = Singleton<ArenaCombatMgr>.Instance.defenderInfo.name;
        // The attacker's power comes from CardTeamMgr's arena team, while the defender's comes
        // from ArenaCombatMgr's defender team.
        attackPower.text = Singleton<CardTeamMgr>.Instance.arenaTeam.GetTeamPower().ToString();
        defensePower.text = Singleton<ArenaCombatMgr>.Instance.defenderTeam.GetTeamPower().ToString();
        //只负责关闭黑幕 然后打开战斗场界面
        EventDelegate.Add(LoadingWindow.instance.OnPreCloseCallBack, ResetShade, true);
        // Both delegates are added in one-shot mode, and ResetShade is added before DoOpen, so the
        // fade starts in the same pre-close callback that opens this window.
        EventDelegate.Add(LoadingWindow.instance.OnPreCloseCallBack, this.DoOpen, true);

        // The countdown starts at the configured ArenaLimitTime, and ChangeBattleTime messages
        // replace it later.
        RefreshLimitTime(Singleton<GeneralDefine>.Instance.ArenaLimitTime);
    }
    #endregion

    #region Overrides
    protected override void OnOpen()
    {
        base.OnOpen();
    }

    protected override void OnClose()
    {
        base.OnClose();
        Send.UnregisterMsg(SendType.EndFight, OnEndFight);
        Send.UnregisterMsg(SendType.RefreshPlayerView, OnCreatPlayerView);
        Send.UnregisterMsg(SendType.RefreshReserve, OnRefreshReserveView);

        Send.UnregisterMsg(SendType.HpChange, OnHPChangeView);
        Send.UnregisterMsg(SendType.CmdDie, OnDieRefresh);
        Send.UnregisterMsg(SendType.ChangeBattleTime, OnChangeArenaTime);

        // Blanking each slot also resets its sid to 0, so the next fight starts from empty slots.
        for (int i = 0; i != attackView.Count; i++)
        {
            attackView[i].SetCardGroupValue(null);
        }

        for (int i = 0; i != defenseView.Count; i++)
        {
            defenseView[i].SetCardGroupValue(null);
        }

        // Dropping the sid-to-slot map stops HP and death messages for an old sid from reaching a
        // slot after the window closes.
        teamList.Clear();
    }

    public override void OnReturn()
    {
    }
    #endregion

    private void OnChangeArenaTime(object[] _objs)
    {
        // The payload's first element must be a boxed int giving the remaining seconds.
        int limitTime = (int)_objs[0];
        RefreshLimitTime(limitTime);
    }

    private void RefreshLimitTime(int limitTime)
    {
        lblTime.text = TimeUtil.SecondsToTime_Twe(limitTime);
    }

    /// <summary>
    /// 关闭黑幕
    /// </summary>
    void ResetShade()
    {
        if (shade != null)
        {
            // Fades alpha from 1 to 0 over one second with no delay; ResetToBeginning makes the
            // tween replay from opaque even if it has run before.
            shade.duration = 1f;
            shade.delay = 0;
            shade.from = 1f;
            shade.to = 0f;
            shade.gameObject.SetActive(true);
            shade.ResetToBeginning();
            shade.PlayForward();
            //告诉开场战斗界面打开
            EventDelegate.Add(shade.onFinished, OpenFightWindow.Open, true);
            // Deactivates the shade once the fade finishes, so the now-transparent overlay does
            // not stay active.
            EventDelegate.Add(shade.onFinished, () => { shade.gameObject.SetActive(false); }, true);
            //告诉服务器开始战斗
            EventDelegate.Add(OpenFightWindow.instance.OnCloseCallBack, () => { Send.SendMsg(SendType.BeginFight); }, true);
        }
    }

    /// <summary>
    /// 把战斗镜头切换到被点击的角色
    /// </summary>
    /// <param name="_sid"></param>
    void OnClickFocus(int _sid)
    {
        // If the sid has no Player object, nothing happens and no focus request is sent.
        Player player = Singleton<ObjectViewMgr>.Instance.GetObject<Player>(_sid);
        if (player != null)
        {
            //传给服务器，好让主镜头移动到其PK位置
            Singleton<FocusActor>.Instance.SetTarget(player);
            Req.SendMsg(ReqType.NotifyChangeFocus);
        }
    }

    /// <summary>
    /// 建立卡牌详细界面
    /// </summary>
    /// <param name="_objs"></param>
    void OnCreatPlayerView(object[] _objs)
    {
        // The payload layout is sid, slot index (0 to 3), CardInfo, and FightGroupType boxed as an
        // int.
        int sid = (int)_objs[0];
        int order = (int)_objs[1];
        CardInfo card = (CardInfo)_objs[2];
        FightGroupType warType = (FightGroupType)((int)_objs[3]);
        if (warType == FightGroupType.Attacker)
        {
            // The order value indexes attackView directly, so it must lie in 0 to 3.
            teamList[sid] = attackView[order];
        }
        else if (warType == FightGroupType.Defender)
        {
            teamList[sid] = defenseView[order];
        }
        teamList[sid].SetCardGroupValue(card);
        // Set replaces any earlier click handler, so a reused slot focuses only its current sid;
        // the lambda captures this call's sid.
        EventDelegate.Set(teamList[sid].groupButton.onClick, () => { OnClickFocus(sid); });
    }

    void OnRefreshReserveView(object[] _objs)
    {
        // Each list indexes a three-slot view, so it may hold at most three cards.
        List<CardInfo> attackReserve = (List<CardInfo>)_objs[0];
        List<CardInfo> defenseReserve = (List<CardInfo>)_objs[1];

        // Fills the first Count slots with model icons, and the next loop clears and hides the
        // rest. For example, one attacker reserve shows slot 0 and hides slots 1 and 2.
        for (int i = 0; i != attackReserve.Count; i++)
        {
            RefModel model = RefModel.GetModel(attackReserve[i].cardData.ModelID);
            attackReserveView[i].SetSprite(model.GetIconID());
            attackReserveGoList[i].SetActive(true);
        }

        for (int i = attackReserve.Count; i != attackReserveView.Count; i++)
        {
            attackReserveView[i].SetSprite(string.Empty);
            attackReserveGoList[i].SetActive(false);
        }


        for (int i = 0; i != defenseReserve.Count; i++)
        {
            RefModel model = RefModel.GetModel(defenseReserve[i].cardData.ModelID);
            defenseReserveView[i].SetSprite(model.GetIconID());
            defenseReserveGoList[i].SetActive(true);
        }

        for (int i = defenseReserve.Count; i != defenseReserveView.Count; i++)
        {
            defenseReserveView[i].SetSprite(string.Empty);
            defenseReserveGoList[i].SetActive(false);
        }
    }

    /// <summary>
    /// hp值改变
    /// </summary>
    /// <param name="_objs"></param>
    void OnHPChangeView(object[] _objs)
    {
        int sid = (int)_objs[0];
        int subValue = (int)_objs[1];
        int totalValue = (int)_objs[2];
        // Sids that were never mapped, or were already removed by a death message, are ignored.
        if (teamList.ContainsKey(sid))
        {
            teamList[sid].LifeProgress(subValue, totalValue);
        }
    }

    /// <summary>
    /// 死亡响应
    /// </summary>
    /// <param name="_objs"></param>
    void OnDieRefresh(object[] _objs)
    {
        int deadSid = (int)_objs[0];
        if (teamList.ContainsKey(deadSid))
        {
            // The slot keeps its card but turns black, and removing the sid means later HP
            // messages for it are ignored until OnClose blanks the slot.
            teamList[deadSid].portrait.color = Color.black;
            teamList.Remove(deadSid);
        }
    }

    /// <summary>
    /// 战斗结束
    /// </summary>
    /// <param name="_objs"></param>
    void OnEndFight(object[] _objs)
    {
        // DoClose leads to OnClose, which unregisters the handlers and resets the slots.
        DoClose();
    }

    /// <summary>
    /// 演武战斗队伍信息
    /// </summary>
    public class ArenaCombatViewGroup : CombatViewGroup
    {
        /// <summary>
        /// These are extra widgets bound in InitGroup beyond those of CombatViewGroup; starLevel,
        /// quality, portrait and lifebar are inherited fields.
        /// </summary>
        public UILabelEx cardLevel;
        public UISprite elementType;
        public UISprite sptQualityLeft;
        public UISprite cardType;
        public UISprite spriteStar;
        public UISprite spt_Bg;
        public UISprite spt_LvBg;
        /// <summary>
        /// 星级物体列表
        /// </summary>
        public GameObject[] spt_Stars = new GameObject[Singleton<GeneralDefine>.Instance.MaxCardStarLevel];

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="_parent"></param>
        public override void InitGroup(GameObject _parent)
        {
            // The base binding runs first, then the arena-specific children are looked up under
            // the same parent.
            base.InitGroup(_parent);
            starLevel = _parent.GetChildControl<UILabelEx>("Lbl_StarLevel");
            cardLevel = _parent.GetChildControl<UILabelEx>("Lbl_Lv");
            quality = _parent.GetChildControl<UISprite>("Spt_Quality");
            elementType = _parent.GetChildControl<UISprite>("Spt_Element");
            sptQualityLeft = _parent.GetChildControl<UISprite>("Spt_BgLeft");
            cardType = _parent.GetChildControl<UISprite>("Spt_CardType");
            spriteStar = _parent.GetChildControl<UISprite>("Spt_Star");
            spt_Bg = _parent.GetChildControl<UISprite>("Spt_Bg");
            spt_LvBg = _parent.GetChildControl<UISprite>("Spt_LvBg");
            // Star objects are found at Spt_Star/Spt_Star1 onward; their count is MaxCardStarLevel
            // as read when the group was constructed.
            for (int i = 0; i < spt_Stars.Length; i++)
            {
                spt_Stars[i] = _parent.GetChildControl<Transform>("Spt_Star/Spt_Star" + (i + 1)).gameObject;
            }
        }

        /// <summary>
        /// 设置界面信息
        /// </summary>
        /// <param name="_card"></param>
        public override void SetCardGroupValue(CardInfo _card)
        {
            // A sid of 0 marks an empty slot.
            sid = _card != null ? _card.sId : 0;

            if (spriteStar != null)
            {
                spriteStar.gameObject.SetActive(_card != null);
            }

            if (_card != null)
            {
                lifebar.gameObject.SetActive(true);
                spt_Bg.gameObject.SetActive(true);
                spt_LvBg.gameObject.SetActive(true);

                starLevel.text = _card.starLevel.ToString();
                cardLevel.text = _card.level.ToString();

                portrait.color = Color.white;
                portrait.SetSprite(RefModel.GetModel(_card.cardData.ModelID).GetIconID());

                // Awakened cards show the fixed "FightAwakeIcon" instead of the icon chosen by
                // quality.
                quality.SetSprite(_card.cardData.IsAwaken ? "FightAwakeIcon" : Singleton<GeneralDefine>.Instance.GetCardQualityIcon(_card.quality));
                elementType.SetSprite(Singleton<GeneralDefine>.Instance.GetElementIcon(_card.cardData.ElementID));
                // A newly assigned card always starts with a full life bar.
                lifebar.value = 1;


                SetStar(_card.starLevel, _card);
            }
            else
            {
                sid = 0;
                lifebar.gameObject.SetActive(false);
                spt_Bg.gameObject.SetActive(false);
                spt_LvBg.gameObject.SetActive(false);


                portrait.SetSprite(string.Empty);
                elementType.SetSprite(string.Empty);
                quality.SetSprite(string.Empty);
                starLevel.text = string.Empty;
                cardLevel.text = string.Empty;

                // A count of 0 hides every star object.
                SetStar(0, null);
            }
        }

        /// <summary>
        /// Shows the first cnt stars: with cnt 3 and five star objects, indexes 0 to 2 are active
        /// and 3 to 4 are inactive. The sprite becomes "StarMax" with all children shown when
        /// starLevel equals the second entry of cardData.StarLevel; otherwise it becomes
        /// "StarNormal" with its children hidden.
        /// </summary>
        private void SetStar(int cnt, CardInfo _card)
        {
            for (int i = 0; i < spt_Stars.Length; i++)
            {
                // GetComponentsInChildren with true includes inactive children and the star's own
                // Transform, so the loops below also switch the star itself on or off.
                Transform[] childs = spt_Stars[i].GetComponentsInChildren<Transform>(true);
                spt_Stars[i].gameObject.SetActive(cnt > i);
                if (spt_Stars[i] != null)
                {
                    if (_card != null)
                    {
                        // The card's current star level is compared with the second element of its
                        // card data's StarLevel array.
                        if (_card.starLevel == _card.cardData.StarLevel[1])
                        {
                            RefIcon.SetSprite(spt_Stars[i].gameObject.GetComponent<UISprite>(), "StarMax");
                            foreach (Transform aTransform in childs)
                            {
                                aTransform.gameObject.SetActive(true);
                            }
                        }
                        else
                        {
                            RefIcon.SetSprite(spt_Stars[i].gameObject.GetComponent<UISprite>(), "StarNormal");
                            foreach (Transform aTransform in childs)
                            {
                                aTransform.gameObject.SetActive(false);
                            }

                        }
                    }
                    // This is applied again because the child loops above also toggled the star
                    // itself, overriding the visibility set before them.
                    spt_Stars[i].gameObject.SetActive(cnt > i);
                }
            }
        }
    }

}
