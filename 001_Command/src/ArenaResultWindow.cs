/*
 * Shows the end-of-battle result panel for four kinds of fight: arena, sky arena, territory
 * attack, and guild battle PvP, which reuses the territory layout. OnInitUIControlLogic caches
 * controls and sorts them into per-mode GameObject groups; each Open method resets the tweens,
 * fills names and rewards, turns on only its own group and calls DoOpen. For arena and sky arena,
 * the end of the chest container's fade starts a chain of one-shot callbacks: counters grow, an
 * optional grade-up animation plays, then ShowChestPoint lights the three chest toggles and may
 * open GuessChestWindow. Fields such as gcScore, startCount, preGrade and curGrade carry values
 * between these steps, so they are set before DoOpen.
 */
using UnityEngine;

public class ArenaResultWindow : BaseWindowWrapper<ArenaResultWindow>
{
    /// <summary>
    /// 战斗结果.
    /// </summary>
    public int result;
    /// <summary>
    /// 失败结果按返回按钮退出.
    /// </summary>
    public bool isEscape = false;
    /// <summary>
    /// Every tween under the prefab except the window's own alpha and scale tweens, whose slots are
    /// nulled at init. The Open methods reset and disable the entries that are not null, so each
    /// showing replays from the start.
    /// </summary>
    private UITweener[] windowTweens;
    /// <summary>
    /// Background tween that each Open method starts again after the other tweens have been reset.
    /// </summary>
    private UITweener firstTween;
    private UIButton continueFight;
    private UIButton returnCity;
    private UILabelEx attackName;
    private UILabelEx defenderName;
    //积分
    private UILabelEx deltaScore;
    //胜利奖励金币
    private UILabelEx deltaMoney;
    //总积分
    private UILabelEx scoreValue;
    //等级
    private UILabelEx lblGrade;
    private UISprite sptGrade;

    private UILabelEx nextScoreValue;
    //下一等级
    private UILabelEx lblNextGrade;
    private UISprite sptNextGrade;

    //升级
    private UIPanel upEffectPanel;
    private UITexture texGrade;
    private UILabelEx texGradeLabel;
    private TweenAlpha btnTween;

    /// <summary>
    /// 奖励金币.
    /// </summary>
    private int rewardGold;
    /// <summary>
    /// 奖励积分.
    /// </summary>
    private int rewardScore;
    /// <summary>
    /// 之前阶级.
    /// </summary>
    private int preGrade;
    /// <summary>
    /// 当前阶级.
    /// </summary>
    private int curGrade;
    private UILabelEx skyArenaAddGold;
    private UIWidget nextContainer;
    private UIButton damageButton;
    private UIWidget chestContainer;
    /// <summary>
    /// 猜宝次数.
    /// </summary>
    private int gcScore;

    /// <summary>
    /// Unchecks all three chest toggles. It is called on every open, and by ShowChestPoint before
    /// it starts a new set of three.
    /// </summary>
    private void HideAllTgeChest()
    {
        tgeChest[0].value = false;
        tgeChest[1].value = false;
        tgeChest[2].value = false;
    }

    /// <summary>
    /// Number of chest toggles already lit before this fight's gain. InitChestPoint sets it, and
    /// ShowChestPoint starts counting from it.
    /// </summary>
    private int startCount;
    /// <summary>
    /// The three chest progress toggles. ShowChestPoint indexes them modulo this length.
    /// </summary>
    private UIToggle[] tgeChest = new UIToggle[3];

    /// <summary>
    /// Subtracts this fight's guess-chest gain from gcScore to get the count before the fight, then
    /// lights that many toggles. It uses the win gain when result is 0 and the lose gain otherwise.
    /// </summary>
    private void InitChestPoint()
    {
        startCount = gcScore - (result == 0 ? Singleton<GeneralDefine>.Instance.GuessChestWinScore : Singleton<GeneralDefine>.Instance.GuessChestLoseScore);
        // A negative count is wrapped by adding the required score. Example: gcScore 1, win gain 2
        // and required 3 give -1, which becomes 2, so two toggles are lit. ShowChestPoint then
        // finds gcScore 1 not above 2 and lights none.
        if (startCount < 0)
        {
            startCount += Singleton<GeneralDefine>.Instance.GuessChestReqScore;
        }
        for (int i = 0; i < startCount; i++)
        {
            tgeChest[i].value = true;
        }
    }

    /// <summary>
    /// Caches controls by child path, wires the buttons and builds the per-mode visibility groups
    /// that the Open methods switch.
    /// </summary>
    protected override void OnInitUIControlLogic()
    {
        base.OnInitUIControlLogic();
        firstTween = uiPrefab.GetChildControl<UITweener>("Spt_WinBG");
        windowTweens = uiPrefab.GetComponentsInChildren<UITweener>(true);
        // Nulls the window's own open tweens in the array, so the reset loops in the Open methods
        // leave them alone.
        System.Array.Clear(windowTweens, System.Array.IndexOf<UITweener>(windowTweens, uiWindow.tweenAlpha), 1);
        System.Array.Clear(windowTweens, System.Array.IndexOf<UITweener>(windowTweens, uiWindow.tweenScale), 1);

        continueFight = uiPrefab.GetChildControl<UIButton>("Container_Btn/Btn_OneMoreTime");
        returnCity = uiPrefab.GetChildControl<UIButton>("Container_Btn/Btn_Return");

        // The one-more-time button goes through OnReturn, which picks the follow-up window by
        // dungeon type. The return button goes straight to the city main window.
        EventDelegate.Set(continueFight.onClick, OnReturn);
        EventDelegate.Set(returnCity.onClick, MainWindow.instance.ReturnCityMainWindow);

        attackName = uiPrefab.GetChildControl<UILabelEx>("VSInfo/Lbl_NameLeft");
        defenderName = uiPrefab.GetChildControl<UILabelEx>("VSInfo/Lbl_NameRight");
        deltaScore = uiPrefab.GetChildControl<UILabelEx>("Container_Score/Lbl_Add");
        deltaMoney = uiPrefab.GetChildControl<UILabelEx>("Lbl_Gold");
        scoreValue = uiPrefab.GetChildControl<UILabelEx>("Container_Score/Lbl_Now");
        lblGrade = uiPrefab.GetChildControl<UILabelEx>("Container_Score/Lbl_Grade");
        sptGrade = uiPrefab.GetChildControl<UISprite>("Container_Score/Lbl_Grade/Spt_LevelPicture");

        nextContainer = uiPrefab.GetChildControl<UIWidget>("Container_Next");
        nextScoreValue = uiPrefab.GetChildControl<UILabelEx>("Container_Next/Lbl_NextGrade");
        lblNextGrade = uiPrefab.GetChildControl<UILabelEx>("Container_Next/Lbl_NextGrade/Lbl_Grade");
        sptNextGrade = uiPrefab.GetChildControl<UISprite>("Container_Next/Lbl_NextGrade/Lbl_Grade/Spt_LevelPicture");

        upEffectPanel = uiPrefab.GetChildControl<UIPanel>("Panel_GradeUp");
        texGrade = uiPrefab.GetChildControl<UITexture>("Panel_GradeUp/Tex_Grade");
        texGradeLabel = uiPrefab.GetChildControl<UILabelEx>("Panel_GradeUp/Lbl_Grade");
        // The grade texture starts empty. CheckGradeUp and GradeUpEffectEnd load it, and OnClose
        // clears it again.
        texGrade.mainTexture = null;
        texGrade.material = null;
        skyArenaAddGold = uiPrefab.GetChildControl<UILabelEx>("Lbl_SkyGold");
        tdWinGrid = uiPrefab.GetChildControl<UIGrid>("TD_Win");
        tdLost = uiPrefab.GetChildControl<UIWidget>("TD_Lose");
        subUIPanels.Add(upEffectPanel);
        subUIPanels.Add(upEffectPanel);
        // arenaGo
        arenaGo.Clear();
        arenaGo.Add(uiPrefab.GetChildControl<Transform>("Container_Score").gameObject);
        arenaGo.Add(uiPrefab.GetChildControl<Transform>("Lbl_Gold").gameObject);
        arenaGo.Add(uiPrefab.GetChildControl<Transform>("Container_Next/Lbl_NextGrade").gameObject);
        arenaGo.Add(uiPrefab.GetChildControl<Transform>("Panel_GradeUp").gameObject);
        // skyArenaGo
        skyArenaGo.Clear();
        skyArenaGo.Add(uiPrefab.GetChildControl<Transform>("Lbl_SkyGold").gameObject);
        //TdArena
        tdGo.Clear();
        tdGo.Add(this.tdWinGrid.gameObject);
        tdGo.Add(this.tdLost.gameObject);
        btnTween = uiPrefab.GetChildControl<TweenAlpha>("Container_Btn");
        damageButton = uiPrefab.GetChildControl<UIButton>("Container_Btn/Btn_Damage");
        chestContainer = uiPrefab.GetChildControl<UIWidget>("Container_OpenChest");
        tgeChest[0] = uiPrefab.GetChildControl<UIToggle>("Container_OpenChest/Tge_1");
        tgeChest[1] = uiPrefab.GetChildControl<UIToggle>("Container_OpenChest/Tge_2");
        tgeChest[2] = uiPrefab.GetChildControl<UIToggle>("Container_OpenChest/Tge_3");
        HideAllTgeChest();
        // 伤害统计.
        EventDelegate.Set(damageButton.onClick, delegate
        {
            ArenaDamageStatisticsWindow.instance.OpenResultInfo(attackName.text, defenderName.text,
                Singleton<DungeonMgr>.Instance.attackerDamageList, Singleton<DungeonMgr>.Instance.defenderDamageList, result == 0);
        });
    }

    /// <summary>
    /// The return signal is listened to only while the window is open. OnPreClose removes the same
    /// handler, so it does not pile up across openings.
    /// </summary>
    protected override void OnPreOpen()
    {
        base.OnPreOpen();
        EventDelegate.Add(Launch.OnClickReturn, OnEscape);
    }

    protected override void OnPreClose()
    {
        base.OnPreClose();
        EventDelegate.Remove(Launch.OnClickReturn, OnEscape);
    }

    protected override void OnClose()
    {
        base.OnClose();
        texGrade.mainTexture = null;
    }

    /// <summary>
    /// Acts on the return signal only after SetData or OpenSkyArenaResultWindow has flagged a loss.
    /// It then clears the flag, so a second press does nothing.
    /// </summary>
    private void OnEscape()
    {
        if (isEscape)
        {
            OnReturn();
            isEscape = false;
        }
    }

    /// <summary>
    /// Sends ReturnCity with a callback that reopens arena combat, manual combat or the territory
    /// map, depending on the dungeon type. Other dungeon types send nothing.
    /// </summary>
    public override void OnReturn()
    {
        if (Singleton<DungeonMgr>.Instance.CurDungeon.dungeonType == DungeonType.Arena)
        {
            Send.SendMsg(SendType.ReturnCity, new System.Action(WindowManager.Instance.OpenRecordAndCloseAll<ArenaCombatWindow>));
        }
        else if (Singleton<DungeonMgr>.Instance.CurDungeon.dungeonType == DungeonType.ManualArena)
        {
            Send.SendMsg(SendType.ReturnCity, new System.Action(WindowManager.Instance.OpenRecordAndCloseAll<CombatWindow>));
        }
        else if (Singleton<DungeonMgr>.Instance.CurDungeon.dungeonType == DungeonType.TDAttack)
        {
            Send.SendMsg(SendType.ReturnCity, new System.Action(WindowManager.Instance.OpenRecordAndCloseAll<TDMapViewWindow>));
        }
    }

    private UIGrid tdWinGrid;
    private UIWidget tdLost;
    /// <summary>
    /// Objects shown only for arena, only for sky arena and only for territory results, filled in
    /// OnInitUIControlLogic.
    /// </summary>
    private System.Collections.Generic.List<GameObject> arenaGo = new System.Collections.Generic.List<GameObject>();
    private System.Collections.Generic.List<GameObject> skyArenaGo = new System.Collections.Generic.List<GameObject>();
    private System.Collections.Generic.List<GameObject> tdGo = new System.Collections.Generic.List<GameObject>();

    /// <summary>
    /// Arena entry point. gcScore is stored before InitChestPoint because that method reads it.
    /// SetData queues the callback on the chest container fade that starts the reward animation.
    /// </summary>
    public void OpenArenaResultWindow(int _addScore, int _addGold, int _addExp,int _gcScore)
    {
        // Rewinds each remaining tween to its start and disables it before the background tween is
        // started again.
        for (int i = 0, pos = windowTweens.Length; i != pos; ++i)
        {
            if (windowTweens[i] != null)
            {
                windowTweens[i].ResetToBeginning();
                windowTweens[i].enabled = false;
            }
        }
        HideAllTgeChest();
        if (firstTween != null)
        {
            firstTween.gameObject.BeginTween(true, true);
        }
        // The grade-up panel starts invisible. CheckGradeUp fades it in only when the grade
        // changed.
        upEffectPanel.alpha = 0;
        gcScore = _gcScore;
        InitChestPoint();
        SetData(_addScore, _addGold, _addExp);
        skyArenaGo.ForEach(p => p.SetActive(false));
        tdGo.ForEach(p => p.SetActive(false));
        chestContainer.gameObject.SetActive(true);
        arenaGo.ForEach(p => p.SetActive(true));
        DoOpen();
    }

    /// <summary>
    /// Fills the names and rank display and plays the win or lose effect. The reward labels start
    /// at 0 or empty, and OnShowAdd animates them later.
    /// </summary>
    private void SetData(int _addScore, int _addGold, int _addExp)
    {
        attackName.text = Singleton<ArenaCombatMgr>.Instance.attackInfo.name;
        defenderName.text = Singleton<ArenaCombatMgr>.Instance.defenderInfo.name;
        deltaMoney.text = "0";
        rewardGold = _addGold;
        deltaScore.text = string.Empty;
        rewardScore = _addScore;

        // Score before this fight. Example: a current score of 1200 and a gain of 30 give 1170,
        // which is shown as the starting total and gives preGrade, while curGrade comes from 1200.
        int grade = Singleton<ArenaMgr>.Instance.playerArenaInfo.score - _addScore;
        preGrade = ArenaMgr.GetArenaGrade(grade);
        curGrade = ArenaMgr.GetArenaGrade(Singleton<ArenaMgr>.Instance.playerArenaInfo.score);

        scoreValue.text = grade.ToString();
        nextScoreValue.text = ArenaMgr.GetArenaUpgradeScore(curGrade).ToString();
        // When the next grade's required score is above 100000, the next-grade block is made
        // transparent instead of shown.
        if (ArenaMgr.GetArenaUpgradeScore(curGrade) > 100000)
        {
            nextContainer.alpha = 0;
        }
        else
        {
            nextContainer.alpha = 1;
        }

        // The small grade display starts on the old grade. ChangeGradeUp switches it to curGrade
        // after the animation.
        lblGrade.text = ArenaMgr.ArenaGradeLabel[preGrade];
        RefIcon.SetSprite(sptGrade, ArenaMgr.ArenaGradeIcon[preGrade]);
        // The next grade index is capped at 10, so at grade 10 the next-grade label and icon
        // repeat those of grade 10.
        int nextGrade = Mathf.Min(curGrade + 1, 10);
        lblNextGrade.text = ArenaMgr.ArenaGradeLabel[nextGrade];
        RefIcon.SetSprite(sptNextGrade, ArenaMgr.ArenaGradeIcon[nextGrade]);

        UITweener lightEffect = uiPrefab.GetChildControl<TweenAlpha>("Container_OpenChest");
        // Added as a one-shot handler on the chest container fade, so each fade end calls
        // OnShowAdd once and the handler is then dropped.
        EventDelegate.Add(lightEffect.onFinished, OnShowAdd, true);

        // The win is decided by comparing the winner id with the player id, not by the result
        // field.
        if (Singleton<ArenaCombatMgr>.Instance.winnerCid == (long)Singleton<PlayerInforMgr>.Instance.playerInfo.id)
        {
            UIWidgetEffect.BeginEffect(this, "UI_WinWindow", uiPrefab);
            SoundManager.instance.PlaySound("ui_fight_win");
        }
        else
        {
            UIWidgetEffect.BeginEffect(this, "UI_FailWindow", uiPrefab);
            SoundManager.instance.PlaySound("ui_fight_lose");
            // After a loss, the return signal is armed to leave the window, unless gcScore equals
            // the required chest score.
            if (gcScore != Singleton<GeneralDefine>.Instance.GuessChestReqScore)
            {
                isEscape = true;
            }
        }
    }

    /// <summary>
    /// Counts gold and score up from 0. Only the end of the score counter continues the chain to
    /// CheckGradeUp, as a one-shot.
    /// </summary>
    private void OnShowAdd()
    {
        UIGrowthValue.Begin(deltaMoney, 0, rewardGold, 15f);
        UIGrowthValue uIGrowthValue = UIGrowthValue.Begin(deltaScore, 0, rewardScore, 5f);
        EventDelegate.Add(uIGrowthValue.onFinished, CheckGradeUp, true);
    }

    /// <summary>
    /// When the grade changed, shows the old grade on the grade-up panel and fades it in over 0.65
    /// s before the effect. Otherwise it goes straight to the chest step.
    /// </summary>
    private void CheckGradeUp()
    {
        if (preGrade != curGrade)
        {
            texGradeLabel.text = ArenaMgr.ArenaGradeLabel[preGrade];
            // The texture is taken from the grade's material asset, loaded by its name with the
            // .mat suffix.
            texGrade.mainTexture = Singleton<LocalAssetMgr>.Instance.Load_UIAsset<Material>(ArenaMgr.ArenaGradeMat[preGrade] + ".mat").mainTexture;
            var tween = TweenAlpha.Begin(upEffectPanel.gameObject, 0.65f, 1);
            EventDelegate.Add(tween.onFinished, BeginGradeUp, true);
        }
        else
        {
            ChangeGradeUp();
        }
    }

    /// <summary>
    /// Plays the grade-up effect on the grade texture. When the effect ends, the new grade is
    /// swapped in.
    /// </summary>
    private void BeginGradeUp()
    {
        var gradeefw = UINormalEffect.BeginEffect(this, "UI_ArenaGradeUp", texGrade.gameObject, 0.25f, 1.5f);
        EventDelegate.Add(gradeefw.OnFinished, GradeUpEffectEnd);
    }

    /// <summary>
    /// Switches the panel to the new grade, waits 2 s, fades it out over 0.65 s, then continues
    /// with ChangeGradeUp.
    /// </summary>
    private void GradeUpEffectEnd()
    {
        texGradeLabel.text = ArenaMgr.ArenaGradeLabel[curGrade];
        texGrade.mainTexture = Singleton<LocalAssetMgr>.Instance.Load_UIAsset<Material>(ArenaMgr.ArenaGradeMat[curGrade] + ".mat").mainTexture;
        var tween = TweenAlpha.Begin(upEffectPanel.gameObject, 0.65f, 0);
        tween.delay = 2f;
        EventDelegate.Add(tween.onFinished, ChangeGradeUp, true);
    }

    /// <summary>
    /// Last step of the arena chain. It starts the chest progress coroutine, whose callback opens
    /// the guess-chest window with the arena chest, and updates the small grade display to the new
    /// grade.
    /// </summary>
    private void ChangeGradeUp()
    {
        Launch.Coroutine(ShowChestPoint(() =>
        {
            GuessChestWindow.instance.OpenGuessChest(Singleton<ArenaChestsMgr>.Instance.arenaChest);
        }));
        lblGrade.text = ArenaMgr.ArenaGradeLabel[curGrade];
        RefIcon.SetSprite(sptGrade, ArenaMgr.ArenaGradeIcon[curGrade]);
    }

    /// <summary>
    /// Sky arena entry point: the same tween reset and chest logic as the arena, but only gold is
    /// counted and there is no grade step. A result that is neither win nor lose plays no effect or
    /// sound and leaves isEscape unchanged.
    /// </summary>
    public void OpenSkyArenaResultWindow(c2g.S_CommitTJArenaFightResult.data _data)
    {
        for (int i = 0, pos = windowTweens.Length; i != pos; ++i)
        {
            if (windowTweens[i] != null)
            {
                windowTweens[i].ResetToBeginning();
                windowTweens[i].enabled = false;
            }
        }
        if (firstTween != null)
        {
            firstTween.gameObject.BeginTween(true, true);
        }
        HideAllTgeChest();
        attackName.text = Singleton<PlayerInforMgr>.Instance.playerInfo.name;
        defenderName.text = Singleton<SkyArenaMgr>.Instance.GetCurDefenderTeamName();
        skyArenaAddGold.text = string.Empty;
        rewardGold = _data.gold;
        gcScore = _data.gcScore;
        InitChestPoint();
        // One-shot: when the chest container fade ends, the gold count and the chest coroutine
        // start.
        UITweener lightEffect = uiPrefab.GetChildControl<TweenAlpha>("Container_OpenChest");
        EventDelegate.Add(lightEffect.onFinished, BeginSkyArenaAddGold, true);

        if (Singleton<SkyArenaMgr>.Instance.result == core.ProtoEnum.TJArenaFightResult.TJARENA_FIGHT_WIN)
        {
            UIWidgetEffect.BeginEffect(this, "UI_WinWindow", uiPrefab);
            SoundManager.instance.PlaySound("ui_fight_win");
        }
        else if (Singleton<SkyArenaMgr>.Instance.result == core.ProtoEnum.TJArenaFightResult.TJARENA_FIGHT_LOSE)
        {
            UIWidgetEffect.BeginEffect(this, "UI_FailWindow", uiPrefab);
            SoundManager.instance.PlaySound("ui_fight_lose");
            if (gcScore != Singleton<GeneralDefine>.Instance.GuessChestReqScore)
            {
                isEscape = true;
            }
        }
        arenaGo.ForEach(p => p.SetActive(false));
        tdGo.ForEach(p => p.SetActive(false));
        skyArenaGo.ForEach(p => p.SetActive(true));
        chestContainer.gameObject.SetActive(true);
        DoOpen();
    }

    /// <summary>
    /// Starts the gold count and the chest progress at the same moment, not one after the other.
    /// The chest progress uses the sky arena chest.
    /// </summary>
    private void BeginSkyArenaAddGold()
    {
        UIGrowthValue.Begin(skyArenaAddGold, 0, rewardGold, 15f);

        Launch.Coroutine(ShowChestPoint(() =>
        {
            GuessChestWindow.instance.OpenGuessChest(Singleton<ArenaChestsMgr>.Instance.skyArenaChest);
        }));
    }

    /// <summary>
    /// 攻城掠地胜负.
    /// </summary>
    public void OpenAttackTDResultWindow(bool win, System.Collections.Generic.List<core.UniformItem.data> prize)
    {
        // Territory result. There is no chest step, so the chest container and the arena and sky
        // groups are hidden, and the button tween plays right after DoOpen instead of at the end
        // of ShowChestPoint.
        for (int i = 0, pos = this.windowTweens.Length; i != pos; ++i)
        {
            if (this.windowTweens[i] != null)
            {
                this.windowTweens[i].ResetToBeginning();
                this.windowTweens[i].enabled = false;
            }
        }
        if (this.firstTween != null)
        {
            this.firstTween.gameObject.BeginTween(true, true);
        }
        this.chestContainer.gameObject.SetActive(false);
        this.arenaGo.ForEach(p => p.SetActive(false));
        this.skyArenaGo.ForEach(p => p.SetActive(false));
        this.attackName.text = Singleton<PlayerInforMgr>.Instance.playerInfo.name;
        this.defenderName.text = Singleton<GuildTDMgr>.Instance.GetChallengeMine(TDMapViewType.Plunder).ownerInfo.name;
        if (win)
        {
            UIWidgetEffect.BeginEffect(this, "UI_WinWindow", uiPrefab);
            SoundManager.instance.PlaySound("ui_fight_win");
            this.tdWinGrid.gameObject.SetActive(true);
            this.tdLost.gameObject.SetActive(false);
            // Prize icons left from a previous showing are destroyed before new ones are added.
            // Example: two prizes add two item prefabs under the grid, each with item tips
            // anchored at its top.
            var items = this.tdWinGrid.children;
            for (int j = 0; j < items.Count; j++)
            {
                var item = items[j];
                UnityEngine.UnityEngineExtends.Destroy(item.gameObject);
            }
            for (int i = 0; i < prize.Count; i++)
            {
                GameObject item1 = NGUITools.AddChild(this.tdWinGrid.gameObject, Singleton<CommonControlMgr>.Instance.PrefabItem);
                BagItemGroup temp = new BagItemGroup();
                temp.InitGroup(item1);
                temp.SetData(new RewardStruct(RefUniformItem.GetRef(prize[i].itemID), prize[i].count));
                temp.UseItemTips(UIWidget.Pivot.Top);
                // repositionNow asks the grid to lay out its children again with the new items in
                // place.
                this.tdWinGrid.repositionNow = true;
            }
        }
        else
        {
            UIWidgetEffect.BeginEffect(this, "UI_FailWindow", uiPrefab);
            SoundManager.instance.PlaySound("ui_fight_lose");
            this.tdWinGrid.gameObject.SetActive(false);
            this.tdLost.gameObject.SetActive(true);
        }
        DoOpen();
        this.btnTween.PlayForward();
    }

    /// <summary>
    /// Guild war plunder result: shown as a territory attack, between the two guild war fighters.
    /// </summary>
    public void OpenGuildBattlePvp(bool win, System.Collections.Generic.List<core.PrizeItem.data> prize)
    {
        // Copies each prize's uniformId and number into the itemID and count fields that the
        // territory result method takes.
        var items = new System.Collections.Generic.List<core.UniformItem.data>();
        foreach (core.PrizeItem.data item in prize)
        {
            core.UniformItem.data uniform = new core.UniformItem.data();
            uniform.itemID = item.uniformId;
            uniform.count = item.number;
            items.Add(uniform);
        }
        OpenAttackTDResultWindow(win, items);
        // The names are set after the call because OpenAttackTDResultWindow writes the player and
        // territory owner names. Moving these lines before the call would lose the two fighters'
        // names.
        this.attackName.text = Singleton<ArenaCombatMgr>.Instance.attackInfo.name;
        this.defenderName.text = Singleton<ArenaCombatMgr>.Instance.defenderInfo.name;
    }

    /// <summary>
    /// Lights one toggle every 0.3 s, starting from startCount, until gcScore is reached. An index
    /// of 0 clears the set first. If hasOpen turns false, it stops early without playing the button
    /// tween.
    /// </summary>
    private System.Collections.IEnumerator ShowChestPoint(System.Action _callBack)
    {
        var curCount = startCount;
        // Example: startCount 2 and gcScore 3 run the loop once. Toggle 2 lights, the count
        // becomes 3, the effects play and the callback opens the guess-chest window, then the loop
        // ends.
        while (gcScore > curCount)
        {
            if (!hasOpen)
            {
                yield break;
            }
            yield return new WaitForSeconds(0.3f);
            var curIndex = curCount % tgeChest.Length;
            if (curIndex == 0)
            {
                HideAllTgeChest();
            }
            tgeChest[curIndex].value = true;
            curCount++;
            // Only a count of exactly 3 triggers the three effects and, after 0.2 s, the callback.
            if (curCount == tgeChest.Length)
            {
                UINormalEffect.BeginEffect(this, "UI_SkyArena_PrgMove2", tgeChest[0].gameObject);
                UINormalEffect.BeginEffect(this, "UI_SkyArena_PrgMove2", tgeChest[1].gameObject);
                UINormalEffect.BeginEffect(this, "UI_SkyArena_PrgMove2", tgeChest[2].gameObject);
                yield return new WaitForSeconds(0.2f);
                if (_callBack != null)
                {
                    _callBack();
                }
            }
        }
        // The buttons fade in only after the chest progress has finished.
        btnTween.PlayForward();
    }
}
