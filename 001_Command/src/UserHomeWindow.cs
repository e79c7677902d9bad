/*
 * Shows the entries provided through ThirdPlatformMgr's user center as a pooled column of buttons.
 * On each open, RefreshGrid compares MainWindow's userCenterChildCount with the pooled buttons. It
 * clones the hidden template for any missing ones, sets every label, and hides the extras. Each
 * clone is named with its index, and its click parses that name back to pass the index to
 * processSDKUserCenterForIndex.
 */
using System.Collections.Generic;
using UnityEngine;

//用户平台
public class UserHomeWindow : BaseWindowWrapper<UserHomeWindow>
{
    private UIButton btnClose;
    private UIPanel panel;
    private UITable table;
    private GameObject prefabBtn;

    private List<BtnGroup> btnList = new List<BtnGroup>();

    protected override void OnInitUIControlLogic()
    {
        base.OnInitUIControlLogic();

		btnClose = uiPrefab.GetChildControl<UIButton>("Btn_Out");
        EventDelegate.Set(btnClose.onClick, DoClose);

        panel = uiPrefab.GetChildControl<UIPanel>("UISv_Button/Panel");
        subUIPanels.Add(panel);

        table = uiPrefab.GetChildControl<UITable>("UISv_Button/Panel/UIGrid");
        prefabBtn = uiPrefab.GetChildControl<Transform>("UISv_Button/Panel/Prefab_Butoon").gameObject;
        // The template sits inside the grid, so it is hidden to keep it out of view and out of the
        // layout. Clones are activated through Show(true).
        prefabBtn.gameObject.SetActive(false);

        btnList.Clear();
    }

    protected override void OnOpen()
    {
        RefreshGrid();

    }

    /// <summary>
    /// Buttons are never destroyed. With 2 pooled and 5 needed, indices 0–1 are reused and 2–4 are
    /// created. With 5 pooled and 3 needed, indices 3–4 are hidden.
    /// </summary>
    void RefreshGrid()
    {
        int curChildCout = MainWindow.instance.userCenterChildCount;
        int listCount = btnList.Count;
        BtnGroup btn = null;

        if (curChildCout > listCount)
        {
            for (int i = 0; i != curChildCout; ++i)
            {
                string showWord = ThirdPlatformMgr.Instance.getSDKUserCenterCententForIndex(i);

                if (i < listCount)
                {
                    btn = btnList[i];
                    btn.Show(true);
                    btn.SetGroupValue(showWord);
                }
                else
                {
                    GameObject go = NGUITools.AddChild(table.gameObject, prefabBtn);
                    // The object name carries the index that SetOnBtn parses on click. Renaming
                    // these objects breaks the click handling.
                    go.name = i.ToString();
                    btn = new BtnGroup();
                    btnList.Add(btn);
                    btn.InitGroup(go);
                    btn.Show(true);
                    btn.SetGroupValue(showWord);
                }
            }
        }
        else
        {
            for (int i = 0; i != listCount; ++i)
            {
                btn = btnList[i];

                if (i < curChildCout)
                {
                    string showWord = ThirdPlatformMgr.Instance.getSDKUserCenterCententForIndex(i);
                    btn.Show(true);
                    btn.SetGroupValue(showWord);
                }
                else
                {
                    btn.Show(false);
                }


            }
        }
        table.repositionNow = true;


    }

    public class BtnGroup : UIGroup
    {
        private UIButton btnSet;
        private UILabelEx lbl;

        public override void InitGroup(GameObject _parent)
        {
            base.InitGroup(_parent);

            btnSet = _parent.GetChildControl<UIButton>("Btu_Butoon");
            lbl = _parent.GetChildControl<UILabelEx>("Btu_Butoon/Lbl_Content");
            EventDelegate.Set(btnSet.onClick, SetOnBtn);
        }

        void SetOnBtn()
        {
            // Parses the parent object's name as the entry index, so names must stay plain
            // integers.
            ThirdPlatformMgr.Instance.processSDKUserCenterForIndex(int.Parse(parent.name));
        }

        public void Show(bool _show)
        {
            parent.gameObject.SetActive(_show);
        }

        public void SetGroupValue(string text)
        {
            lbl.text = text;
        }

    }


}
