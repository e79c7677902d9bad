/*
 * Runs the fight HUD from battle messages sent through Send. InitCombatWindow registers a handler
 * for each message, clears the slots and counters, and opens the window when the loading screen
 * starts to close; OnClose removes the same handlers. Slots get their card from the create-view
 * message and are then found by fight sid in teamList for health, energy, silence and death
 * updates. The auto toggles write to CombatMgr, so the next fight starts with them, and to the AI
 * of every attacker; a click on a full slot sends a skill-cast request through Req.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The fight screen of the player's battles: a slot per team card with its health and energy (a
/// click casts the card's active skill), the gold picked up, the wave, the trial score and the
/// world boss time, auto-fight and auto-skill switches, and pause. InitCombatWindow readies it
/// for a new fight; it opens when the loading screen closes.
/// </summary>
public class CombatWindow : BaseWindowWrapper<CombatWindow>
{
    /// <summary>
    /// Four slots, addressed by a card's order in the team, from 0 to 3.
    /// </summary>
    public SkillViewGroup[] skillView = new SkillViewGroup[4];
    /// <summary>The battlefield area that the tutorial asks the player to touch first.</summary>
    public GameObject firstClick;
    /// <summary>
    /// Shown when the ShowAutoBattle message arrives; the AutoBattle message turns it on.
    /// </summary>
    public UIToggle autoCombat;
    public UIToggle autoSkill;
    public UISprite sptGoldIcon;

    private UILabelEx lblGold;
    private UILabelEx lblWave;
    private UILabelEx lblScore;
    private UILabelEx lblTime;
    private UIButton btnPause;
    /// <summary>
    /// The sum of every gold amount picked up since InitCombatWindow.
    /// </summary>
    private int gold;
    /// <summary>
    /// Maps a fight sid to its slot; only attacker cards that are still alive are in it, so updates
    /// for any other sid are ignored.
    /// </summary>
    private Dictionary<int, SkillViewGroup> teamList = new Dictionary<int, SkillViewGroup>();

    protected override void OnInitUIControlLogic()
    {
        base.OnInitUIControlLogic();
        for (int i = 0; i < skillView.Length; i++)
        {
            skillView[i] = new SkillViewGroup();
            // Slot i uses the container Skill(i + 1), e.g. slot 0 uses "Container_Skill/Skill1".
            skillView[i].InitGroup(uiPrefab.GetChildControl<Transform>("Container_Skill/Skill" + (i + 1)).gameObject);
            // A slot with no card is hidden until the create-view message fills it.
            skillView[i].SetCardGroupValue(null);
        }
        firstClick = uiPrefab.GetChildControl<Transform>("Spt_FirstClick").gameObject;
        autoCombat = uiPrefab.GetChildControl<UIToggle>("Tge_AutoCombat");
        autoSkill = uiPrefab.GetChildControl<UIToggle>("Tge_AutoSkill");
        sptGoldIcon = uiPrefab.GetChildControl<UISprite>("Container_Gold/Spt_GoldIcon");
        lblGold = uiPrefab.GetChildControl<UILabelEx>("Container_Gold/Lbl_Gold");
        lblWave = uiPrefab.GetChildControl<UILabelEx>("Lbl_Wave");
        lblScore = uiPrefab.GetChildControl<UILabelEx>("Lbl_Score");
        lblTime = uiPrefab.GetChildControl<UILabelEx>("Lbl_Time");
        btnPause = uiPrefab.GetChildControl<UIButton>("Btn_Pause");
        EventDelegate.Set(btnPause.onClick, PauseControl.PauseGame);
        EventDelegate.Set(autoCombat.onChange, OnAutoCombatChanged);
        EventDelegate.Set(autoSkill.onChange, OnAutoSkillChanged);
    }

    /// <summary>
    /// Readies the screen for a new fight: empty slots, no gold, the switches as last left.
    /// </summary>
    public void InitCombatWindow()
    {
        // Each message registered here is unregistered in OnClose with the same handler.
        Send.RegisterMsg(SendType.RefreshPlayerView, OnCreatPlayerView);
        Send.RegisterMsg(SendType.HpChange, OnHPChangeView);
        Send.RegisterMsg(SendType.EnergyChange, OnEnergyChangeView);
        Send.RegisterMsg(SendType.CmdBeSilence, OnSilenceView);
        Send.RegisterMsg(SendType.CmdDie, OnDieRefresh);
        Send.RegisterMsg(SendType.BattleGetGold, OnGetGold);
        Send.RegisterMsg(SendType.ChangeBattleWave, OnChangeBattleWave);
        Send.RegisterMsg(SendType.BattleScoreChange, OnScoreChange);
        Send.RegisterMsg(SendType.ChangeWorldBossOverLimit, OnWorldBossTime);
        Send.RegisterMsg(SendType.ShowAutoBattle, OnShowAutoBattle);
        Send.RegisterMsg(SendType.AutoBattle, OnAutoBattle);
        Send.RegisterMsg(SendType.EndFight, OnEndFight);

        // Old sids are dropped and every slot is emptied before the new fight's cards arrive.
        teamList.Clear();
        for (int i = 0; i < skillView.Length; i++)
        {
            skillView[i].SetCardGroupValue(null);
        }
        gold = 0;
        lblGold.text = "0";
        lblWave.text = string.Empty;
        lblScore.text = string.Empty;
        lblTime.text = string.Empty;
        // Setting a toggle to a different value fires its onChange, which passes the setting to
        // the attackers' AI.
        autoCombat.value = Singleton<CombatMgr>.Instance.lastAutoBattle;
        autoSkill.value = Singleton<CombatMgr>.Instance.lastAutoSkill;
        // DoOpen runs when the loading screen starts to close.
        EventDelegate.Add(LoadingWindow.instance.OnPreCloseCallBack, DoOpen, true);
    }

    protected override void OnClose()
    {
        base.OnClose();
        Send.UnregisterMsg(SendType.RefreshPlayerView, OnCreatPlayerView);
        Send.UnregisterMsg(SendType.HpChange, OnHPChangeView);
        Send.UnregisterMsg(SendType.EnergyChange, OnEnergyChangeView);
        Send.UnregisterMsg(SendType.CmdBeSilence, OnSilenceView);
        Send.UnregisterMsg(SendType.CmdDie, OnDieRefresh);
        Send.UnregisterMsg(SendType.BattleGetGold, OnGetGold);
        Send.UnregisterMsg(SendType.ChangeBattleWave, OnChangeBattleWave);
        Send.UnregisterMsg(SendType.BattleScoreChange, OnScoreChange);
        Send.UnregisterMsg(SendType.ChangeWorldBossOverLimit, OnWorldBossTime);
        Send.UnregisterMsg(SendType.ShowAutoBattle, OnShowAutoBattle);
        Send.UnregisterMsg(SendType.AutoBattle, OnAutoBattle);
        Send.UnregisterMsg(SendType.EndFight, OnEndFight);
        teamList.Clear();
    }

    /// <summary>
    /// The fight screen has no return; pause is the way out.
    /// </summary>
    public override void OnReturn()
    {
    }

    void OnCreatPlayerView(object[] _objs)
    {
        // The message carries the sid, the team order, the card and the side, in that order.
        int sid = (int)_objs[0];
        int order = (int)_objs[1];
        CardInfo card = (CardInfo)_objs[2];
        FightGroupType warType = (FightGroupType)((int)_objs[3]);
        // Defender cards and orders outside 0 to 3 get no slot, e.g. order 4 is ignored.
        if (warType != FightGroupType.Attacker || order < 0 || order >= skillView.Length)
        {
            return;
        }
        SkillViewGroup view = skillView[order];
        // A sid that comes again takes the new slot in place of its old one.
        teamList[sid] = view;
        view.SetCardGroupValue(card);
        view.fightSid = sid;
    }

    void OnHPChangeView(object[] _objs)
    {
        SkillViewGroup view;
        if (teamList.TryGetValue((int)_objs[0], out view))
        {
            // The two numbers go to LifeProgress exactly as the message carries them.
            view.LifeProgress((int)_objs[1], (int)_objs[2]);
        }
    }

    void OnEnergyChangeView(object[] _objs)
    {
        SkillViewGroup view;
        if (teamList.TryGetValue((int)_objs[0], out view))
        {
            // Convert.ToSingle takes any boxed numeric type, where an (int) cast would throw on a
            // boxed float.
            view.EnergyProgress(System.Convert.ToSingle(_objs[1]), System.Convert.ToSingle(_objs[2]));
        }
    }

    void OnSilenceView(object[] _objs)
    {
        SkillViewGroup view;
        if (teamList.TryGetValue((int)_objs[0], out view))
        {
            view.SetSilence((bool)_objs[1]);
        }
    }

    void OnDieRefresh(object[] _objs)
    {
        int deadSid = (int)_objs[0];
        SkillViewGroup view;
        if (teamList.TryGetValue(deadSid, out view))
        {
            // The dead card's slot turns black and its bar drops to empty, as zero of one.
            view.portrait.color = Color.black;
            view.LifeProgress(0, 1);
            // Once removed, later messages for this sid no longer reach the slot.
            teamList.Remove(deadSid);
        }
    }

    void OnGetGold(object[] _objs)
    {
        // Amounts add up, e.g. 30 and then 45 shows "75".
        gold += (int)_objs[0];
        lblGold.text = gold.ToString();
    }

    void OnChangeBattleWave(object[] _objs)
    {
        // The two values are shown with a slash between them, e.g. 2 and 5 shows "2/5".
        lblWave.text = string.Format("{0}/{1}", _objs[0], _objs[1]);
    }

    void OnScoreChange(object[] _objs)
    {
        lblScore.text = _objs[0].ToString();
    }

    void OnWorldBossTime(object[] _objs)
    {
        // Negative seconds are held at 0, so the timer never shows less than zero.
        lblTime.text = TimeUtil.SecondsToTime_Twe(Mathf.Max(0, (int)_objs[0]));
    }

    void OnShowAutoBattle(object[] _objs)
    {
        autoCombat.gameObject.SetActive(true);
    }

    void OnAutoBattle(object[] _objs)
    {
        autoCombat.value = true;
    }

    void OnEndFight(object[] _objs)
    {
        // The end of a fight closes the window, and with it the message handlers.
        DoClose();
    }

    /// <summary>
    /// With auto-fight on, the team picks its own targets; the choice is kept for the next fight.
    /// </summary>
    void OnAutoCombatChanged()
    {
        // Saved for the next fight, then set on each attacker whose AI is a PlayerAI; other
        // attackers are left as they are.
        Singleton<CombatMgr>.Instance.lastAutoBattle = autoCombat.value;
        foreach (BaseFightObj obj in Singleton<ObjectControlMgr>.Instance.attackObjList.Values)
        {
            PlayerAI ai = obj.ai as PlayerAI;
            if (ai != null)
            {
                ai.autoSelect = autoCombat.value;
            }
        }
    }

    /// <summary>
    /// With auto-skill on, the team casts its active skills as soon as they are ready.
    /// </summary>
    void OnAutoSkillChanged()
    {
        // Like auto-fight: saved in CombatMgr, then pushed to every PlayerAI among the attackers.
        Singleton<CombatMgr>.Instance.lastAutoSkill = autoSkill.value;
        foreach (BaseFightObj obj in Singleton<ObjectControlMgr>.Instance.attackObjList.Values)
        {
            PlayerAI ai = obj.ai as PlayerAI;
            if (ai != null)
            {
                ai.autoCastSkill = autoSkill.value;
            }
        }
    }

    /// <summary>
    /// A team card's slot: the battle portrait with health, plus its energy; when full, a click
    /// casts the card's active skill.
    /// </summary>
    public class SkillViewGroup : CombatViewGroup
    {
        public UIProgressBar energyBar;
        /// <summary>
        /// The sid of the fighter in this slot, sent with the cast request.
        /// </summary>
        public int fightSid;
        private CardInfo card;
        private bool silenced;

        public override void InitGroup(GameObject _parent)
        {
            base.InitGroup(_parent);
            energyBar = _parent.GetChildControl<UIProgressBar>("UIPrg_Energy");
            // The group's button is the slot itself, so a click on the slot tries a cast.
            EventDelegate.Set(groupButton.onClick, CastSkill);
        }

        public override void SetCardGroupValue(CardInfo _card)
        {
            base.SetCardGroupValue(_card);
            card = _card;
            // A new card is not silenced, and a slot with no card is hidden.
            silenced = false;
            parent.SetActive(_card != null);
            energyBar.value = 0f;
        }

        public void EnergyProgress(float _cur, float _max)
        {
            // The bar shows the share of energy, e.g. 30 of 60 gives 0.5; a maximum of 0 gives 0
            // rather than dividing by zero.
            energyBar.value = _max > 0f ? _cur / _max : 0f;
        }

        public void SetSilence(bool _silenced)
        {
            silenced = _silenced;
            // A silenced card's portrait turns gray, and it turns white again when the silence
            // ends.
            portrait.color = _silenced ? Color.gray : Color.white;
        }

        private void CastSkill()
        {
            // A cast needs a card, no silence, a full bar and an active skill; e.g. 59 of 60
            // energy gives about 0.98, so the click is ignored.
            if (card == null || silenced || energyBar.value < 1f || card.cardData.ActiveSkillID == 0)
            {
                return;
            }
            // The fight logic gets the fighter's sid and the skill id through Req.
            Req.SendMsg(ReqType.ReqButtonCastSkill, fightSid, card.cardData.ActiveSkillID);
        }
    }
}
