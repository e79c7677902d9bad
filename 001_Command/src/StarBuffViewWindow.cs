/*
 * Lists every cheer star buff from the reference data in a scrolling table each time the window
 * opens. Row objects are created from a prefab only when the pool is too small, and they are
 * reused on later opens. Spare rows receive null and hide. The nested row type shows a star count
 * and the description of that buff's skill.
 */
using UnityEngine;
using System.Collections.Generic;

public class StarBuffViewWindow : BaseWindowWrapper<StarBuffViewWindow>
{
    UIPanel rankPanel;
    UITable rankTable;
    UIScrollView rankScrollView;
    GameObject rankPrefab;
    /// <summary>
    /// Row pool kept across opens; row i always shows the i-th reference entry.
    /// </summary>
    List<UIStarBuffGroup> starBuffList = new List<UIStarBuffGroup>();

    protected override void OnInitUIControlLogic()
    {
        base.OnInitUIControlLogic();
        rankPanel = UnityEngineExtends.GetChildControl<UIPanel>(uiPrefab, "UISv_Buff/Panel");
        rankTable = UnityEngineExtends.GetChildControl<UITable>(uiPrefab, "UISv_Buff/Panel/UIGrid");
        rankScrollView = UnityEngineExtends.GetChildControl<UIScrollView>(uiPrefab, "UISv_Buff/Panel");
        rankPrefab = UnityEngineExtends.GetChildControl<Transform>(uiPrefab, "UISv_Buff/Prefab_StarBuff").gameObject;

        starBuffList.Clear();
        subUIPanels.Add(rankPanel);
    }

    protected override void OnOpen()
    {
        base.OnOpen();

        RefreshStarBuffView();
    }

    private void RefreshStarBuffView()
    {
        List<RefCheerStarBuff> refList = new List<RefCheerStarBuff>(Singleton<RefDataMgr>.Instance.cheerStarBuff.Values);

        for (int i = 0; i < refList.Count; i++)
        {
            // The pool grows one row per missing index, so 5 entries with 3 existing rows create
            // two new rows.
            if (starBuffList.Count <= i)
            {
                GameObject obj = NGUITools.AddChild(rankTable.gameObject, rankPrefab);
                UIStarBuffGroup group = new UIStarBuffGroup();
                group.InitGroup(obj);
                starBuffList.Add(group);
            }
            starBuffList[i].SetGroupValue(refList[i]);
        }

        for (int i = refList.Count; i < starBuffList.Count; i++)
        {
            starBuffList[i].SetGroupValue(null);
        }

        rankTable.Reposition();
    }

    public class UIStarBuffGroup : UIGroup
    {
        UILabelEx starNum;
        UILabelEx skillDesc;

        public override void InitGroup(GameObject _parent)
        {
            base.InitGroup(_parent);
            starNum = UnityEngineExtends.GetChildControl<UILabelEx>(_parent, "Lbl_StarNum");
            skillDesc = UnityEngineExtends.GetChildControl<UILabelEx>(_parent, "Lbl_Buff");
        }

        public void SetGroupValue(RefCheerStarBuff _data)
        {
            sid = _data != null ? _data.StarAmount : 0;
            parent.SetActive(_data != null);
            if (_data == null)
            {
                ClearGroup();
                return;
            }

            // Zero-padding makes the names compare in numeric order, so 5 becomes 00000005 and
            // sorts before 00000012.
            parent.name = _data.StarAmount.ToString("D8");
            starNum.text = _data.StarAmount.ToString();

            RefSkillInfo info = RefSkillInfo.GetRefSkillInfo(_data.SkillID);
            // A row whose skill id has no reference entry is hidden, even though its star count
            // was set.
            parent.SetActive(info != null);
            if (info != null)
            {
                skillDesc.text = info.GetSkillDesc(0);
            }
        }
    }
}
