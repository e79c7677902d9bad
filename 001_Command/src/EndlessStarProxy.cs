/*
 * Drives a three-star progress bar for endless dungeons other than combination battles.
 * InitEndlessCondition gathers the thresholds that match the battle type: kill counts for Curse,
 * time limits for Hunt and Gender, and divided health values for Protect. It sorts them, lays out
 * three overlapping bar segments with labels, and keeps the largest as maxValue. Show(true)
 * subscribes to kill-count and battle-time messages, and Show(false) removes both. The handlers
 * move the bar and toggle star icons only for Curse or for Hunt and Gender, so Protect gets
 * thresholds but no layout or updates.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class EndlessStarProxy 
{

    private GameObject go;
    private int maxValue;
    private int levelOne;
    private int levelTwo;
    private int levelThree;

    private UIProgressBar progress;
    private UISprite sptStarOne;
    private UISprite sptStarTwo;
    private UISprite sptStarThree;
    private UIWidget sptGetOne;
    private UIWidget sptGetTwo;
    private UIWidget sptGetThree;
    private UILabelEx lblStart;
    private UILabelEx lblStarOne;
    private UILabelEx lblStarTwo;
    private UILabelEx lblStarThree;

    private int maxLength = 713;
    /// <summary>
    /// The widget depths are swapped between the two layouts so that the shortest segment is drawn
    /// on top.
    /// </summary>
    private int depthOne = 12;
    private int depthTwo = 11;
    private int depthThree = 10;

    public EndlessStarProxy(GameObject _go)
    {
        go = _go;
        progress = go.GetComponent<UIProgressBar>();
        // The first-threshold segment is the child named Spt_LevelTwo, the second is Spt_LevelOne,
        // and the third is this root sprite.
        sptStarOne = go.GetChildControl<UISprite>("Spt_LevelTwo");
        sptStarTwo = go.GetChildControl<UISprite>("Spt_LevelOne");
        sptStarThree = go.GetComponent<UISprite>();
        sptGetOne = go.GetChildControl<UIWidget>("Spt_LevelTwo/StarList");
        sptGetTwo = go.GetChildControl<UIWidget>("Spt_LevelOne/StarList");
        sptGetThree = go.GetChildControl<UIWidget>("StarList");
        lblStarOne = go.GetChildControl<UILabelEx>("Spt_LevelTwo/Lbl_Content");
        lblStarTwo = go.GetChildControl<UILabelEx>("Spt_LevelOne/Lbl_Content");
        lblStarThree = go.GetChildControl<UILabelEx>("Lbl_Content");
        lblStart = go.GetChildControl<UILabelEx>("Lbl_Start");
    }
    public void Show(bool isShow)
    {
        go.gameObject.SetActive(isShow);

        if (!isShow)
        {
            ClearMsg();
        }
        else
        {
            InitMsg();
        }
    }

    private void InitMsg()
    {
        Send.RegisterMsg(SendType.ChangeBattleTime, OnChangeBattleTime);
        Send.RegisterMsg(SendType.ChangeKillNum, OnChangeKillNum);
    }

    private void ClearMsg()
    {
        Send.UnregisterMsg(SendType.ChangeBattleTime, OnChangeBattleTime);
        Send.UnregisterMsg(SendType.ChangeKillNum, OnChangeKillNum);
    }
    /// <summary>
    /// 初始化条件
    /// </summary>
    public void InitEndlessCondition()
    {
        if (Singleton<DungeonMgr>.Instance.CurDungeon == null)
            return;
        if (Singleton<DungeonMgr>.Instance.CurDungeon.dungeonType != DungeonType.Endless)
            return;
        if (Singleton<DungeonMgr>.Instance.CurDungeon.battleType == BattleType.Combination)
            return;

        // Progress starts empty, and the Hunt and Gender time handler recomputes it from each
        // message.
        progress.value = 0f;

        levelOne = 0;
        levelTwo = 0;
        levelThree = 0;

        List<int> tempLevels = new List<int>();
        foreach (var item in (Singleton<DungeonMgr>.Instance.CurDungeon as EndlessDungeon).conditionList)
        {
            // The battle type decides which condition kind counts as a threshold, and other
            // conditions in the list are skipped.
            switch (Singleton<DungeonMgr>.Instance.CurDungeon.battleType)
            {
                case BattleType.Curse:
                    if (item.refCondition.Condition == LevelCondition.Kill)
                    {
                        tempLevels.Add(int.Parse(item.refCondition.ArgumentList[0]));
                    }
                    break;
                case BattleType.Hunt:
                case BattleType.Gender:
                    if (item.refCondition.Condition == LevelCondition.LimitTime)
                    {
                        tempLevels.Add(int.Parse(item.refCondition.ArgumentList[0]));
                    }
                    break;
                case BattleType.Protect:
                    if (item.refCondition.Condition == LevelCondition.ProtectHpMore)
                    {
                        // Integer division by 100, so an argument of 5000 becomes 50.
                        tempLevels.Add(int.Parse(item.refCondition.ArgumentList[0]) / 100);
                    }
                    break;
                case BattleType.Combination:
                    break;
                default:
                    break;
            }
        }
        tempLevels.Sort(Compare);
        // After the ascending sort, missing thresholds fall back to 1, 2 and 3, but maxValue takes
        // the largest real one. With kills 10 and 20 only, levelThree is 3 while maxValue is 20.
        levelOne = tempLevels.Count > 0 ? tempLevels[0] : 1;
        levelTwo = tempLevels.Count > 1 ? tempLevels[1] : 2;
        levelThree = tempLevels.Count > 2 ? tempLevels[2] : 3;

        // If no matching condition exists, the fallback top threshold above is used.
        maxValue = tempLevels.Count > 0 ? tempLevels[tempLevels.Count - 1] : levelThree;
        switch (Singleton<DungeonMgr>.Instance.CurDungeon.battleType)
        {
                case BattleType.Curse:
                lblStart.text = "0";
                lblStarOne.text = levelOne.ToString();
                lblStarTwo.text = levelTwo.ToString();
                lblStarThree.text = levelThree.ToString();
                sptGetOne.gameObject.SetActive(false);
                sptGetTwo.gameObject.SetActive(false);
                sptGetThree.gameObject.SetActive(false);

                // Segments are sized against levelThree, so kills of 10, 20 and 40 on the 713 bar
                // give widths of 178, 356 and 713.
                sptStarOne.width = maxLength * levelOne / levelThree;
                sptStarTwo.width = maxLength * levelTwo / levelThree;
                sptStarThree.width = maxLength;
                sptStarOne.depth = depthOne;
                sptStarTwo.depth = depthTwo;
                sptStarThree.depth = depthThree;
                break;
            case BattleType.Hunt:
            case BattleType.Gender:
                lblStarOne.text = "0";
                // Time layouts run backwards: the start label shows the longest limit, and the
                // segment widths shrink from the far end. Limits of 60, 120 and 180 give widths of
                // 713, 476 and 238.
                lblStart.text = levelThree.ToString();
                lblStarThree.text = levelTwo.ToString();
                lblStarTwo.text = levelOne.ToString();
                // Time stars start lit and go out as the handler's checks fail, while Curse stars
                // start hidden and are earned.
                sptGetOne.gameObject.SetActive(true);
                sptGetTwo.gameObject.SetActive(true);
                sptGetThree.gameObject.SetActive(true);

                sptStarOne.width = maxLength;
                sptStarTwo.width = maxLength - maxLength * levelOne / levelThree;
                sptStarThree.width = maxLength - maxLength * levelTwo / levelThree;
                sptStarOne.depth = depthThree;
                sptStarTwo.depth = depthTwo;
                sptStarThree.depth = depthOne;
                break;
            case BattleType.Protect:
                break;
            case BattleType.Combination:
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Never returns 0, so ties count as smaller, and sorting still ends ascending.
    /// </summary>
    private int Compare(int value1, int value2)
    {
        if (value1 > value2)
            return 1;

        return -1;
    }

    private void OnChangeKillNum(object[] _objs)
    {
        // The kill count is capped at maxValue so the bar stops at full. For example, 25 kills
        // against 10, 20 and 40 lights two stars and sets the bar to 0.625.
        int tempNum = (int)_objs[0];
        BattleType tempType = Singleton<DungeonMgr>.Instance.CurDungeon.battleType;
        switch (tempType)
        {
            case BattleType.Curse:
                tempNum = Mathf.Min(tempNum, maxValue);
                progress.value = (float)tempNum / (float)maxValue;
                sptGetOne.gameObject.SetActive(tempNum >= levelOne);
                sptGetTwo.gameObject.SetActive(tempNum >= levelTwo);
                sptGetThree.gameObject.SetActive(tempNum >= levelThree);
                lblStart.text = tempNum.ToString();
                break;
            default:
                break;
        }
    }

    private void OnChangeBattleTime(object[] _objs)
    {
        // Progress uses the raw seconds before clamping, so 90 against a maxValue of 180 gives
        // 0.5.
        int tempSeconds = (int)_objs[0];
        switch (Singleton<DungeonMgr>.Instance.CurDungeon.battleType)
        {
            case BattleType.Hunt:
            case BattleType.Gender:
                progress.value = 1 - (float)tempSeconds / (float)maxValue;
                tempSeconds = Mathf.Min(tempSeconds, maxValue);
                tempSeconds = Mathf.Max(tempSeconds, 0);
                // Comparisons are strict: with limits of 60, 120 and 180, 90 seconds keeps the
                // first two stars lit and the third off.
                sptGetOne.gameObject.SetActive(tempSeconds > 0);
                sptGetTwo.gameObject.SetActive(tempSeconds > levelOne);
                sptGetThree.gameObject.SetActive(tempSeconds > levelTwo);
                break;
            default:
                break;
        }
    }
}
