/*
 * Lists tower climb rewards in a scrolling table. RefreshWnd builds one ClimbRewardInfo per layer
 * from the level tower tables, preferring the layer overrides held by ActivityTowerMgr. It keeps
 * the first entry plus each layer divisible by 5, and shows them in TowerRwdGroup rows cloned from
 * a hidden template. Rows are created on demand, reused on later refreshes, and hidden when not
 * needed. OpenWnd refreshes before opening, and while the window is open the return input closes
 * it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ClimbRewardJpWindow : BaseWindowWrapper<ClimbRewardJpWindow>
{
    public class TowerRwdGroup : UIGroup
    {
        #region Properties

        /// <summary>
        /// Each row has five reward slots, bound to RewardList/Reward1 to RewardList/Reward5.
        /// </summary>
        private const int MAX_ITEM_COUNT = 5;

        public UILabelEx lblTitle;
        public BagItemGroup[] itemGroupList = new BagItemGroup[MAX_ITEM_COUNT];

        #endregion

        public override void InitGroup(GameObject _parent)
        {
            base.InitGroup(_parent);

            lblTitle = _parent.GetChildControl<UILabelEx>("Lbl_Level");

            for (int i = 0; i < itemGroupList.Length; ++i)
            {
                itemGroupList[i] = new BagItemGroup();
                string childPath = string.Format("RewardList/Reward{0}", (i + 1));
                itemGroupList[i].InitGroup(_parent.GetChildControl<Transform>(childPath).gameObject);
            }
        }

        /// <summary>
        /// The title shows the layer number, except layer 1, which gets the common title. Counts
        /// above 99999 (six or more digits) use font size 32; smaller counts use 40. Slots beyond
        /// the reward count are hidden.
        /// </summary>
        public void SetGroupValue(ClimbRewardInfo _rwdInfo)
        {
            if (_rwdInfo == null)
            {
                return;
            }

            lblTitle.text = string.Format(GameMessage.GetLang("ClimbReward_Layer"), _rwdInfo.layer);

            if (_rwdInfo.layer == 1)
            {
                lblTitle.text = string.Format(GameMessage.GetLang("ClimbReward_Layer_Commmon"));
            }

            List<RewardStruct> rsList = _rwdInfo.rsList;
            int count = Mathf.Min(itemGroupList.Length, rsList.Count);

            for (int i = 0; i < count; ++i)
            {
                itemGroupList[i].parent.SetActive(true);
                itemGroupList[i].SetData(rsList[i], false);
                itemGroupList[i].SetCount(rsList[i].count.ToString(), false);

                if(rsList[i].count > 99999)
                {
                    itemGroupList[i].itemNumber.fontSize = 32;
                }
                else
                {
                    itemGroupList[i].itemNumber.fontSize = 40;
                }

                itemGroupList[i].UseItemTips(UIWidget.Pivot.Right);
            }
            for (int i = count; i < itemGroupList.Length; ++i)
            {
                itemGroupList[i].parent.SetActive(false);
            }
        }
    }

    #region Properties

    private GameObject rwdGroup_Template_Dream;                                                 //梦幻模板

    private UIPanel uiPanel_1;                                                                  //梦幻面板控件                    
    private UITable uiTable_1;                                                                  //梦幻滚动条控件
    private UIButton close;

    private List<TowerRwdGroup> dreamRwdGroupList = new List<TowerRwdGroup>();


    #endregion

    protected override void OnInitUIControlLogic()
    {
        base.OnInitUIControlLogic();
        dreamRwdGroupList.Clear();
        rwdGroup_Template_Dream = uiPrefab.GetChildControl<Transform>("UISv_Dream/Container_Reward").gameObject;
        rwdGroup_Template_Dream.SetActive(false);
        uiPanel_1 = uiPrefab.GetChildControl<UIPanel>("UISv_Dream/Panel");
        uiTable_1 = uiPrefab.GetChildControl<UITable>("UISv_Dream/Panel/UIGrid");
        close = uiPrefab.GetChildControl<UIButton>("Btn_Out");
        EventDelegate.Set(close.onClick, new EventDelegate.Callback(DoClose));

        subUIPanels.Add(uiPanel_1);
       
    }

    protected override void OnPreOpen()
    {
        base.OnPreOpen();
        EventDelegate.Add(Launch.OnClickReturn, new EventDelegate.Callback(DoClose));
    }

    protected override void OnPreClose()
    {
        base.OnPreClose();
        EventDelegate.Remove(Launch.OnClickReturn, new EventDelegate.Callback(DoClose));
    }

    public void OpenWnd()
    {
        RefreshWnd();
        DoOpen();
    }

    /// <summary>
    /// Both branches add the same way, so the list holds allList[0] plus every multiple of 5; for
    /// example, 12 layers give 1, 5 and 10. Row names are the index padded to eight digits, so row
    /// 3 becomes 00000003 and name order matches list order.
    /// </summary>
    private void RefreshWnd()
    {
        List<ClimbRewardInfo> allList = GetCurrentDreamRwdInfoList();
        List<ClimbRewardInfo> list = new List<ClimbRewardInfo>();
        list.Add(allList[0]);
        for(int i = 0; i < allList.Count; i++)
        {
            if(allList[i].layer % 10 == 0)
            {
                list.Add(allList[i]);
            }
            else if (allList[i].layer % 5 == 0)
            {
                list.Add(allList[i]);
            }
        }
        for (int i = 0; i < list.Count; ++i)
        {
            if (i >= dreamRwdGroupList.Count)
            {
                TowerRwdGroup newGroup = new TowerRwdGroup();
                GameObject go = NGUITools.AddChild(uiTable_1.gameObject, rwdGroup_Template_Dream);

                newGroup.InitGroup(go);
                dreamRwdGroupList.Add(newGroup);
            }

            dreamRwdGroupList[i].parent.SetActive(true);
            dreamRwdGroupList[i].SetGroupValue(list[i]);
            dreamRwdGroupList[i].parent.name = i.ToString("D8");
        }
        for (int i = list.Count; i < dreamRwdGroupList.Count; ++i)
        {
            dreamRwdGroupList[i].parent.SetActive(false);
        }

        // Asks the NGUI table to lay out its rows again on its next update, after rows were shown
        // or hidden.
        uiTable_1.repositionNow = true;
    }

    /// <summary>
    /// 获取当前积分层所对应的奖励
    /// </summary>
    private List<ClimbRewardInfo> GetCurrentDreamRwdInfoList()
    {
        // Walks layers 1 to towerLevels.Count and stops at the first layer with a missing tower or
        // level record, returning the layers collected so far. An override from CheckHasConfig
        // takes precedence over the tower's own Reward id.
        List<ClimbRewardInfo> newRwdInfoList = new List<ClimbRewardInfo>();

        for (int i = 1; i <= RefLevelTower.towerLevels.Count; ++i)                                       //遍历 表头层数
        {
            RefLevelTower refLevelTower = RefLevelTower.GetRef(i);  //获取每层积分对象表
            if (refLevelTower == null)
            {
                return newRwdInfoList;
            }

            RefLevel refLevel = RefLevel.GetRefLevel(refLevelTower.LevelID);                    //根据积分对象表中的关卡id取关卡对象表
            if (refLevel == null)
            {
                return newRwdInfoList;
            }

            ClimbRewardInfo rwdInfo;                                                           //创建新的当前层级的积分层信息
            if (CheckHasConfig(i) != null)
            {
                rwdInfo = new ClimbRewardInfo(i, CheckHasConfig(i));
            }
            else
            {
               rwdInfo = new ClimbRewardInfo(i, RefReward.GetRewardList(refLevelTower.Reward));
            }
            
            newRwdInfoList.Add(rwdInfo);
        }

        return newRwdInfoList;
    }

    /// <summary>
    /// Searches layerRewards in order and returns the first matching entry's reward list itself,
    /// not a copy. Returns null when no entry has that layer.
    /// </summary>
    public List<RewardStruct> CheckHasConfig(int _layer)
    {
        for (int i = 0; i < Singleton<ActivityTowerMgr>.Instance.layerRewards.Count; i++)
        {
            if (Singleton<ActivityTowerMgr>.Instance.layerRewards[i].layer == _layer)
            {
                return Singleton<ActivityTowerMgr>.Instance.layerRewards[i].reward;
            }
        }
        return null;
    }
}
