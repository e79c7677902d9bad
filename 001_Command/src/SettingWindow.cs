/*
 * Lists notification switches, one toggle row per notification entry in RefDataMgr, and stores
 * each switch in PlayerPrefs. FreshSettingInfo runs on every opening. It sorts the entries, reuses
 * existing NotiUIGroup rows by index, clones extra rows from a hidden template when needed and
 * hides surplus rows. Rows are never destroyed; closing only hides them. Each toggle change writes
 * 1 or 0 under a key built from the entry ID.
 */
using UnityEngine;
using System.Collections.Generic;

public class SettingWindow : BaseWindowWrapper<SettingWindow>
{
    private UIPanel toggleGroupPanel;
    private UITable pTable;
    private UIScrollView noticeSv;

    private GameObject NOTIUIGROUP_TEMPLATE;

    private List<NotiUIGroup> notiUIGroupList = new List<NotiUIGroup>();

    protected override void OnInitUIControlLogic()
    {
        base.OnInitUIControlLogic();

        notiUIGroupList.Clear();

        var btnReturn = uiPrefab.GetChildControl<UIButton>("Btn_Return");
        EventDelegate.Set(btnReturn.onClick, Close);
        NOTIUIGROUP_TEMPLATE = uiPrefab.GetChildControl<Transform>("UISv_SetList/NoticeTemplate").gameObject;
        NOTIUIGROUP_TEMPLATE.SetActive(false);
        var pTablePath = "UISv_SetList/Panel/UIGrid";

        toggleGroupPanel = uiPrefab.GetChildControl<UIPanel>("UISv_SetList/Panel");
        noticeSv = toggleGroupPanel.gameObject.GetComponentInChildrenFast<UIScrollView>();

        pTable = uiPrefab.GetChildControl<UITable>(pTablePath);
        // Alphabetic sorting orders rows by name, which is why new rows get eight-digit
        // zero-padded names.
        pTable.sorting = UITable.Sorting.Alphabetic;

        subUIPanels.Add(toggleGroupPanel);
    }

    protected override void OnPreOpen()
    {
        base.OnPreOpen();
        EventDelegate.Add(Launch.OnClickReturn, DoClose);
    }

    protected override void OnPreClose()
    {
        base.OnPreClose();
        EventDelegate.Remove(Launch.OnClickReturn, DoClose);
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        FreshSettingInfo();
    }

    protected override void OnClose()
    {
        base.OnClose();
        foreach (var noti in notiUIGroupList)
        {
            noti.Show(false);
        }
    }

    public void FreshSettingInfo()
    {
        // A copy of the values is sorted, leaving the shared notification collection in its own
        // order.
        var datalist = new List<RefNotification>(Singleton<RefDataMgr>.Instance.notification.Values);
        datalist.Sort(RefNotification.ComparerNotification);

        noticeSv.Press(true);
        noticeSv.ResetPosition();
        int nlistCount = datalist.Count;

        int nUIGroupCount = notiUIGroupList.Count;

        NotiUIGroup ngroup = null;


        // Either branch ends with the first nlistCount rows shown and filled in sorted order; only
        // this first branch can create rows.
        if (nlistCount > nUIGroupCount)//UIGroup不够
        {
            //创建不够的UIGroup

            for (int nIndex = 0; nIndex != nlistCount; nIndex++)
            {
                RefNotification refNoti = datalist[nIndex];
                if (nIndex < nUIGroupCount)
                {
                    ngroup = notiUIGroupList[nIndex];
                }
                else
                {
                    GameObject ob = NGUITools.AddChild(pTable.gameObject, NOTIUIGROUP_TEMPLATE);
                    ob.SetActive(true);
                    // Zero-padding keeps alphabetic order equal to list order: "00000003" sorts
                    // before "00000012", whereas "3" would sort after "12".
                    ob.name = nIndex.ToString("D8");
                    ngroup = new NotiUIGroup();
                    notiUIGroupList.Add(ngroup);
                    ngroup.InitGroup(ob);
                }
                ngroup.Show(true);
                ngroup.SetGroupValue(refNoti);
                pTable.repositionNow = true;
            }
        }
        else//UIGroup 过多(Show状态管理）
        {
            for (int index = 0; index != nUIGroupCount; index++)
            {
                ngroup = notiUIGroupList[index];
                if (index < nlistCount)
                {
                    RefNotification refNoti = datalist[index];
                    ngroup.Show(true);
                    ngroup.SetGroupValue(refNoti);
                }
                else
                {
                    // Surplus rows are hidden, not destroyed, so a later, longer list can reuse
                    // them.
                    ngroup.Show(false);
                }
                pTable.repositionNow = true;
            }
        }
        pTable.repositionNow = true;
    }

    public class NotiUIGroup : UIGroup
    {
        private UILabelEx lblContent;
        private UIToggle togSwitch;

        public override void InitGroup(GameObject _parent)
        {
            base.InitGroup(_parent);
            lblContent = _parent.GetChildControl<UILabelEx>("Lbl_Text");
            togSwitch = _parent.GetChildControl<UIToggle>("Tge_Button");
        }

        protected override void ClearGroup()
        {
            base.ClearGroup();
            lblContent.text = string.Empty;
        }

        public void SetGroupValue(RefNotification _refNoti)
        {
            // sid is assigned before the toggle value is set, so OnTogSwitchChanged always writes
            // under this entry's key; a null entry gives 0.
            sid = _refNoti != null ? _refNoti.ID : 0;

            if (null == _refNoti) { ClearGroup(); return; }

            lblContent.text = _refNoti.GetTitle();

            string val = string.Format(ConstValue.NOTI_SWITCH_KEY, sid);

            // A stored preference wins; with none, the entry's State supplies the default.
            togSwitch.value = (PlayerPrefs.GetInt(val, _refNoti.State ? 1 : 0) == 1);
            // Set replaces the previous handler, so reused rows never stack handlers.
            EventDelegate.Set(togSwitch.onChange, OnTogSwitchChanged);
        }

        public void Show(bool _show)
        {
            parent.gameObject.SetActive(_show);
        }

        private void OnTogSwitchChanged()
        {
            PlayerPrefs.SetInt(string.Format(ConstValue.NOTI_SWITCH_KEY, sid), togSwitch.value ? 1 : 0);
        }
    }
}
