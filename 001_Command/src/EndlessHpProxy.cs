/*
 * Drives the protect-target health bar in endless protect dungeons. InitEndlessCondition turns the
 * dungeon's ProtectHpMore conditions into the second and third star thresholds and sizes their
 * marker bars and labels. Show(true) subscribes OnChangeHp to HpChange messages, and Show(false)
 * unsubscribes it. Each update for the protected unit moves the bar and lights stars against those
 * thresholds, which stay 0 until InitEndlessCondition has run.
 */
using UnityEngine;
using System.Collections.Generic;

public class EndlessHpProxy 
{
    private GameObject go;
    private int levelTwo;
    private int levelThree;

    private UIProgressBar progress;
    private UISprite sptHeadIcon;
    private UIWidget sptStarOne;
    private UIWidget sptStarTwo;
    private UIWidget sptStarThree;
    private UILabelEx lblLevelTwo;
    private UILabelEx lblLevelThree;

    private UISprite sptBarTwo;
    private UISprite sptBarThree;

    /// <summary>
    /// Full bar width, which a threshold percent scales to size each marker bar.
    /// </summary>
    private int maxLength = 737;

    public EndlessHpProxy(GameObject _go)
    {
        go = _go;
        progress = go.GetComponent<UIProgressBar>();
        sptHeadIcon = go.GetChildControl<UISprite>("Spt_HeadPicture");
        lblLevelTwo = go.GetChildControl<UILabelEx>("Lbl_Level2");
        lblLevelThree = go.GetChildControl<UILabelEx>("Lbl_Level3");
        sptStarOne = go.GetChildControl<UIWidget>("StarList1");
        sptStarTwo = go.GetChildControl<UIWidget>("StarList2");
        sptStarThree = go.GetChildControl<UIWidget>("StarList3");
        sptBarTwo = go.GetChildControl<UISprite>("bar2");
        sptBarThree = go.GetChildControl<UISprite>("bar3");
    }

    /// <summary>
    /// 初始化无限地下城条件
    /// </summary>
    public void InitEndlessCondition()
    {
        if (Singleton<DungeonMgr>.Instance.CurDungeon == null)
            return;
        if (Singleton<DungeonMgr>.Instance.CurDungeon.dungeonType != DungeonType.Endless)
            return;
        if (Singleton<DungeonMgr>.Instance.CurDungeon.battleType != BattleType.Protect)
            return;

        progress.value = 1f;

        levelTwo = 0;
        levelThree = 0;

        List<int> tempLevels = new List<int>();
        foreach (var item in (Singleton<DungeonMgr>.Instance.CurDungeon as EndlessDungeon).conditionList)
        {
            if (item.refCondition.Condition == LevelCondition.ProtectHpMore)
            {
                // Integer division by 100 turns an argument of 5000 into 50, the percent that
                // health is later compared against.
                tempLevels.Add(int.Parse(item.refCondition.ArgumentList[0]) / 100);
            }
        }
        tempLevels.Sort(Compare);
        // After the ascending sort the lowest threshold is skipped, because star one only needs
        // health above 0. With fewer than two or three conditions, 2 and 3 fill the gaps.
        levelTwo = tempLevels.Count > 1 ? tempLevels[1] : 2;
        levelThree = tempLevels.Count > 2 ? tempLevels[2] : 3;

        lblLevelTwo.text = levelTwo + "%";
        // With levelTwo 50, the marker is 737 * 50 / 100 = 368 wide after integer division.
        sptBarTwo.width = maxLength * levelTwo / 100;
        lblLevelThree.text = levelThree + "%";
        sptBarThree.width = maxLength * levelThree / 100;

        sptStarOne.gameObject.SetActive(true);
        sptStarTwo.gameObject.SetActive(true);
        sptStarThree.gameObject.SetActive(true);

        RefIcon.SetSprite(sptHeadIcon, (Singleton<DungeonMgr>.Instance.CurDungeon as ProtectDungeon).GetProtectId());
    }

    /// <summary>
    /// Never returns 0, so equal values count as smaller, and List.Sort still orders ascending.
    /// </summary>
    private int Compare(int value1, int value2)
    {
        if (value1 > value2)
            return 1;

        return -1;
    }

    public void Show(bool isShow)
    {
        go.gameObject.SetActive(isShow);

        if (!isShow)
        {
            Send.UnregisterMsg(SendType.HpChange, OnChangeHp);
            
        }
        else
        {
            Send.RegisterMsg(SendType.HpChange, OnChangeHp);
        }
    }

    private void OnChangeHp(object[] _objs)
    {
        if (Singleton<DungeonMgr>.Instance.CurDungeon.battleType != BattleType.Protect)
            return;

        int tempCardSid = (int)_objs[0];
        int tempCurHp = (int)_objs[1];
        int tempMaxHp = (int)_objs[2];

        // HpChange carries the sid, current health and max health, and updates for any other unit
        // are ignored.
        if ((Singleton<DungeonMgr>.Instance.CurDungeon as EndlessDungeon).protectFightObj.sid != tempCardSid)
            return;

        // Truncating integer percent: 37 of 80 health gives 46.
        int tempPercent = tempCurHp * 100 / tempMaxHp;
        progress.value = (float)tempCurHp / (float)tempMaxHp;
        // Comparisons are strict, so at exactly 50 percent with levelTwo 50 the second star is
        // off.
        sptStarOne.gameObject.SetActive(tempPercent > 0);
        sptStarTwo.gameObject.SetActive(tempPercent > levelTwo);
        sptStarThree.gameObject.SetActive(tempPercent > levelThree);
    }
}
