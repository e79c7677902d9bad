/// <summary>
/// Members without an explicit value count up from the one before, so inserting a line shifts every
/// later code up to the next explicit value.
/// </summary>
public enum SendType
    {
        CreatMob=1,							//创建怪物		
        CreatPlayer,							//创建玩家
        CreatGate,							//创建城门
        RefreshPlayerView,						//刷新玩家视野范围内的对象
        RefreshReserve,							//刷新替补
        DestroyActor,							//删除角色
        CreatDungeon,							//创建关卡
        CreatArena,								//创建竞技场
        CreatBoss,								//创建boss战
        CreatWorldBoss,							//创建世界boss战
        CreatTrail,								//创建试炼关卡

        
        CreatEndless,							//创建无尽模式		
        CreatElement,							//创建元素怪屋


        CreatManualArena,						//创建手动切换的竞技场
        CreateGuildDungeon,						//创建公会副本
       

        CreatTDDefenseDungeon,              //创建[防守方]塔防副本,
        CreatTDAttackDungeon,              //创建[进攻方]塔防副本

        ReturnCity,								//返回城镇
        ReturnGuild,							//返回公会


        /// <summary>
        /// Fixed at 20 so that effect codes do not move when creation commands are added, as long
        /// as those stay below 20.
        /// </summary>
        CreatBullet=20,							//创建子弹


        PlayEffect=21,							//播放特效				
        PlayBuffEffect,							//播放buff特效			
        PlayArriveEffect,						//播放到达目标点特效	
        StopEffect,								//删除特效				


        /// <summary>
        /// Explicit values from here on leave gaps that keep each group's codes stable when an
        /// earlier group grows.
        /// </summary>
        ChangeColor=25,							//改变颜色				
        ReplaceMat,								//替换材质				


        ShowGoldCoin=27,						//显示金币分解动画消息
        BattleGetGold,							//显示金币获取消息		
        BattleScoreChange,						//生存模式敌人数变化	 

        ShowBlood=30,							//显示血包动画			
        ShowEnergy=31,                          //显示能量包动画



    

        /// <summary>
        /// Command codes start at 32 and count upward without a gap, so every later member moves if
        /// one is inserted here.
        /// </summary>
        CmdMoveTo = 32,							//移动到目标			
        CmdStopMove,							//停止移动				
        CmdInjury,								//受伤					
        CmdHeal,								//受疗					
        CmdShowEnergyEffect,					//充能效果				


        CmdCastSkill,							//释放技能				
        CmdCastPassiveSkill,					//释放被动技能			
        CmdCastToIdle,							//技能待机				
        CmdDie,									//死亡					
        CmdReBirth,								//重生					
        CmdVictory,								//胜利					
        CmdKnockDown,							//击倒					
        CmdShowKillBoss,						//显示击杀Boss信息		
        CmdShowActiveSkill,   //释放主动技能
        CmdCharge,              //产生效果

        

        CmdSetRotation,							//改变朝向				
        CmdPreSkill,							//进入预施法状态		
        CmdShowWinTeam,							//显示胜利方动画		
        CmdBeControlled,						//被眩晕				
        CmdBeSilence,							//被沉默				
        CmdAnimSpeedChange,						//单位动作速度改变		
        CmdKillPlayer,                          //玩家自杀

       

        /// <summary>
        /// Both SpeedUp and SpeedAddUp carry an effect that must keep applying over time, unlike
        /// the one-shot SpeedChange.
        /// </summary>
        SpeedChange,							//改变移动速度
        SpeedUp,								//改变移动速度，需要持续受影响
        SpeedAddUp,								//改变移动速度，需要持续受影响
        AtkSpeedChange,							//改变攻击速度			
        ScaleChange,							//改变大小				
        EnergyChange,							//能量改变				
        HpChange,								//血量改变				
        MoveStateChange,						//移动状态改变			
        AttackStateChange,						//攻击状态改变			
        BattleStateChange,						//战斗状态改变			


        ArenaClickBg,							//点击了竞技场伐扑画面	
        BossAppear,								//显示Boss出现			
        DrawSkillRange,							//绘制技能范围			
        EndFight,								//战斗结束				
        CancelCmd,								//取消指令				
        BeginFight,								//开始战斗				
        BulletTimeStart,						//子弹时间开始			
        BulletTimeEnd,							//子弹时间结束			
        BossDungeonStart,						//boss副本关卡初始完毕	
        ChangeToLeader,							//转向主角				
        ChangeBattleTime,						//战斗时间改变			
        ChangeBattleWave,						//战斗波次改变			
        ChangeBattleCondition,					//副本战斗条件改变		
        ChangeWorldBossOverLimit,				//世界boss战超过数目	
        ChangeKillNum,							//boss战杀死数量改变	
        ChangeDamage,							//造成伤害改变			

        //guild const 公会BUFF生效,
        ShowGuildBuff,

        ShowTeamSkillDesc,  //团队技描述界面

        #region 教学关
        CreatTeachDungeon,						//创建教学关卡			
        CastStart,								//施法开始				
        TeachClick,								//点击了教学关的画面	
        CameraMoveEnd,							//摄像机移动完毕		
        TeachCommandStart,						//教程开始				
        TeachCommandEnd,						//教程结束				
        CloseTeachWindow,						//关闭教学界面			
        #endregion

        NotifyDie,								//主角死亡				

        AutoBattle,								//自动战斗 				
        ShowAutoBattle,							//显示自动战斗			
        CreatGuidePlayer,
        UpdateGateHp,//更新protect view
        TeamAllDead,//通知界面，副本输了
    }
