/*
 * Builds one toggle per entry of the guild badge list when the window's UI is set up, and keeps
 * track of which badge is chosen. Turning a toggle on calls Select with that toggle's index, which
 * records it and redraws the preview sprite through GuildMgr. OpenSelectIconWindow clears
 * confirmSelect, so a caller must assign it after opening. OK passes the recorded index to it,
 * then closes the window.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Picks a guild badge from the badge list (GeneralDefine.GuildIconList); "OK" hands the chosen
/// index to confirmSelect (the guild manager's change-badge request).
/// </summary>
public class SelectGuildIconWindow : BaseWindowWrapper<SelectGuildIconWindow>
{
    public Action<int> confirmSelect;

    private UITable iconTable;
    private GameObject iconPrefab;
    private UISprite sptPreview;
    private List<UIToggle> iconToggles = new List<UIToggle>();
    private int selectIcon;

    protected override void OnInitUIControlLogic()
    {
        base.OnInitUIControlLogic();
        iconTable = uiPrefab.GetChildControl<UITable>("UISv_Icon/Panel/UIGrid");
        iconPrefab = uiPrefab.GetChildControl<Transform>("Spt_GuildIconTemp").gameObject;
        sptPreview = uiPrefab.GetChildControl<UISprite>("Spt_Preview");
        string[] icons = Singleton<GeneralDefine>.Instance.GuildIconList;
        iconToggles.Clear();
        for (int i = 0; i < icons.Length; i++)
        {
            // Copied on each pass so that each lambda keeps its own index rather than the loop's
            // final value.
            int index = i;
            GameObject go = NGUITools.AddChild(iconTable.gameObject, iconPrefab);
            go.SetActive(true);
            RefIcon.SetSprite(go.GetChildControl<UISprite>("Spt_Icon"), icons[i]);
            UIToggle toggle = go.GetComponent<UIToggle>();
            // onChange also fires when a toggle turns off, so only the toggle that turns on
            // selects.
            EventDelegate.Add(toggle.onChange, () => { if (toggle.value) Select(index); });
            iconToggles.Add(toggle);
        }
        // The template stays hidden so that only its copies show in the table.
        iconPrefab.SetActive(false);
        iconTable.repositionNow = true;
        EventDelegate.Set(uiPrefab.GetChildControl<UIButton>("Btn_OK").onClick, OnConfirm);
        EventDelegate.Set(uiPrefab.GetChildControl<UIButton>("Btn_Close").onClick, DoClose);
    }

    /// <summary>
    /// Opens with the guild's badge _icon chosen.
    /// </summary>
    public void OpenSelectIconWindow(int _icon)
    {
        confirmSelect = null;
        DoOpen();
        // An index outside the list turns no toggle on, but Select below still records and
        // previews it.
        if (_icon >= 0 && _icon < iconToggles.Count)
        {
            iconToggles[_icon].value = true;
        }
        Select(_icon);
    }

    private void Select(int _icon)
    {
        selectIcon = _icon;
        GuildMgr.SetGuildIcon(sptPreview, _icon);
    }

    private void OnConfirm()
    {
        if (confirmSelect != null)
        {
            confirmSelect(selectIcon);
        }
        DoClose();
    }
}
