/*
 * Selects one of four starting heroes and a name, then asks the server to create the character.
 * Each toggle's change calls SelectRole, which records selectIndex and turns the creation stage's
 * camera; SetPortrait is called from outside to fill both the portrait and the card id that
 * OnCreate later sends for that slot. On open, an empty name is filled at random and, while no
 * hero has been chosen yet, the first one is picked. OnCreate checks the name (empty, length, word
 * filter) and stops at the first failure with a notice.
 */
using UnityEngine;

/// <summary>
/// Character creation: four starting heroes (the stage turns its camera to the one picked), a
/// name (typed or drawn at random) and the create button, which sends C0202.
/// </summary>
public class CreateRoleWindow : BaseWindowWrapper<CreateRoleWindow>
{
    const int RoleCount = 4;

    private UIToggle[] roleToggles = new UIToggle[RoleCount];
    private UISprite[] portraits = new UISprite[RoleCount];
    private int[] roleIds = new int[RoleCount];
    private UIInputEx nameInput;
    private UIButton btnRandom;
    private UIButton btnCreate;
    private int selectIndex = -1;

    protected override void OnInitUIControlLogic()
    {
        base.OnInitUIControlLogic();
        for (int i = 0; i < RoleCount; i++)
        {
            // The for loop's i is one variable shared by every iteration, so each lambda captures
            // its own copy; capturing i would make every toggle see RoleCount once the loop ends.
            int index = i;
            roleToggles[i] = uiPrefab.GetChildControl<UIToggle>("Tge_Role" + (i + 1));
            portraits[i] = uiPrefab.GetChildControl<UISprite>("Tge_Role" + (i + 1) + "/Spt_Portrait");
            // onChange fires when a toggle turns off as well as on, so only the toggle that became
            // true selects its hero.
            EventDelegate.Set(roleToggles[i].onChange, () => { if (roleToggles[index].value) SelectRole(index); });
        }
        nameInput = uiPrefab.GetChildControl<UIInputEx>("Ipt_Name");
        btnRandom = uiPrefab.GetChildControl<UIButton>("Btn_Random");
        btnCreate = uiPrefab.GetChildControl<UIButton>("Btn_Create");
        EventDelegate.Set(btnRandom.onClick, OnRandomName);
        EventDelegate.Set(btnCreate.onClick, OnCreate);
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        // A name the player typed survives closing and reopening the window; only an empty field
        // gets a random name.
        if (string.IsNullOrEmpty(nameInput.value))
        {
            OnRandomName();
        }
        // selectIndex starts at -1 and keeps its value between opens, so the first hero is chosen
        // only once; setting the toggle may already call SelectRole, and the repeated direct call
        // returns at its guard.
        if (selectIndex < 0)
        {
            roleToggles[0].value = true;
            SelectRole(0);
        }
    }

    /// <summary>
    /// _index must be 0 to 3, the slot whose portrait and card id are replaced.
    /// </summary>
    public void SetPortrait(int _index, int _cardId)
    {
        roleIds[_index] = _cardId;
        RefIcon.SetSprite(portraits[_index], _cardId);
    }

    /// <summary>
    /// The hero toggles are locked while the camera turns.
    /// </summary>
    public void SetToggleState(bool _enable)
    {
        for (int i = 0; i < RoleCount; i++)
        {
            roleToggles[i].enabled = _enable;
        }
    }

    private void SelectRole(int _index)
    {
        // Picking the hero already shown does not turn the camera again.
        if (selectIndex == _index)
        {
            return;
        }
        selectIndex = _index;
        // Without a creation stage the choice is still recorded; only the camera turn is skipped.
        if (CharacterCreationStage.inst != null)
        {
            CharacterCreationStage.inst.SwitchCamera(_index);
        }
    }

    private void OnRandomName()
    {
        nameInput.value = RefRoleName.RandomName();
    }

    private void OnCreate()
    {
        string name = nameInput.value;
        if (name.Length == 0)
        {
            GameMessage.ShowSystemNotice(GameMessage.GetLang("$nameempty"), MessageWindowType.FlyUp);
            return;
        }
        // The same notice covers both bounds: with RoleNameLength 6, a 7-character name and a
        // 1-character name are both refused.
        if (name.Length > RefGeneral.GetIntValue("RoleNameLength", 0) || name.Length < 2)
        {
            GameMessage.ShowSystemNotice(GameMessage.GetLang("$nametolong"), MessageWindowType.FlyUp);
            return;
        }
        // A true result from CheckInvaild means the filter rejects the name.
        if (Singleton<FilterWord>.Instance.CheckInvaild(name, false))
        {
            GameMessage.ShowSystemNotice(GameMessage.GetLang("$namenotpass"), MessageWindowType.FlyUp);
            return;
        }
        // The chosen card id is stored on the player manager before the request goes out, and the
        // same id travels with the name.
        Singleton<PlayerInforMgr>.Instance.creatSelectId = roleIds[selectIndex];
        Singleton<PlayerInforMgr>.Instance.Send_CreateNickName(name, roleIds[selectIndex]);
    }
}
