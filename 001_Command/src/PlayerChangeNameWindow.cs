/*
 * Lets the player enter a new name, optionally filled with a random one, and sends it to
 * GameSettingMgr after local checks. The input is cleared and the cost tip refreshed before each
 * opening. Confirm checks that the name differs from the current one, is not empty, has a valid
 * length and passes the word filter. When changeNameNum is above zero the change costs crystals,
 * which are checked and then confirmed in a prompt before sending.
 */
using UnityEngine;

public class PlayerChangeNameWindow : BaseWindowWrapper<PlayerChangeNameWindow>
{

    private const int MAX_NAME_LENGTH = 6;
    private UIInput newNameInput;
    private UIButton randomNameButton;
    private UIButton cancelButton;
    private UIButton confirmButton;
    private UILabel tipLabel;

    protected override void OnInitUIControlLogic()
    {
        base.OnInitUIControlLogic();

        newNameInput = uiPrefab.GetChildControl<UIInput>("Ipt_NewName");
        randomNameButton = uiPrefab.GetChildControl<UIButton>("Btn_Random");
        // When the random-name option is off, the button is hidden and gets no handler.
        if (!Singleton<VersionMgr>.Instance.openRandomName)
        {
            randomNameButton.gameObject.SetActive(false);
        }
        else
        {
            EventDelegate.Set(randomNameButton.onClick, () =>
            {
                newNameInput.value = RefRoleName.RandomName();
            });
        }

        cancelButton = uiPrefab.GetChildControl<UIButton>("Btn_Cancel");
        EventDelegate.Set(cancelButton.onClick, Close);

        confirmButton = uiPrefab.GetChildControl<UIButton>("Btn_Sure");
        EventDelegate.Set(confirmButton.onClick, OnChangeNameButtonClick);

        tipLabel = uiPrefab.GetChildControl<UILabel>("Lbl_Tip");
    }

    protected override void OnPreOpen()
    {
        base.OnPreOpen();
        EventDelegate.Add(Launch.OnClickReturn, DoClose);

        // clear default name text.
        newNameInput.value = string.Empty;

        RefreshUI();
    }

    protected override void OnPreClose()
    {
        base.OnPreClose();
        EventDelegate.Remove(Launch.OnClickReturn, DoClose);
    }

    private void RefreshUI()
    {
        // A positive changeNameNum means this change has a crystal cost, shown from the
        // RenamePlayerCost factor; otherwise a different tip appears.
        if (Singleton<GameSettingMgr>.Instance.changeNameNum > 0)
        {
            tipLabel.text = string.Format(GameMessage.GetLang("ChangeNameCost"), RefFactor.GetRefFactor("RenamePlayerCost").Value);
        }
        else
        {
            tipLabel.text = GameMessage.GetLang("$Win_PlayerChangeName_Tip3");
        }
    }

    private void OnChangeNameButtonClick()
    {
        string kundusiCode = newNameInput.value;
        int lengthMax = 0;
        // Falls back to 0 when RoleNameLength is missing, which makes every non-empty name fail
        // the length check.
        lengthMax = RefGeneral.GetIntValue("RoleNameLength", 0);

        // The comparison is ordinal, so a name differing only in letter case counts as new.
        if (string.CompareOrdinal(Singleton<PlayerInforMgr>.Instance.playerInfo.name, kundusiCode) == 0)
        {
            GameMessage.ShowSystemNotice(GameMessage.GetLang("$nameequal"), MessageWindowType.FlyUp);
            return;
        }

      
        // Checks run in order and stop at the first failure: empty first, then length from 2 to
        // lengthMax inclusive (with a limit of 6, "a" and "abcdefg" both fail), then the word
        // filter.
        if (kundusiCode.Length == 0)
        {
            GameMessage.ShowSystemNotice(GameMessage.GetLang("$nameempty"), MessageWindowType.FlyUp);
            return;
        }
        else if (lengthMax < kundusiCode.Length || kundusiCode.Length < 2)
        {
            GameMessage.ShowSystemNotice(GameMessage.GetLang("$nametolong"), MessageWindowType.FlyUp);
            return;
        }
        else if (Singleton<FilterWord>.Instance.CheckInvaild(kundusiCode, false))
        {
            GameMessage.ShowSystemNotice(GameMessage.GetLang("$namenotpass"), MessageWindowType.FlyUp);
            return;
        }

        if (Singleton<GameSettingMgr>.Instance.changeNameNum > 0)
        {
            // The crystal check happens before the prompt, so the prompt only opens when the
            // player can pay.
            if (Singleton<PlayerInforMgr>.Instance.playerInfo.crystal < RefFactor.GetRefFactor("RenamePlayerCost").Value)
            {
                GameMessage.ShowSystemNotice(GameMessage.GetLang("NOT_ENOUGH_CRYSTAL"), MessageWindowType.FlyUp);
                return;
            }

            SystemPromptWindow.instance.OpenAndShowTooltip(string.Format(GameMessage.GetLang("ConfirmCostChangeName"), RefFactor.GetRefFactor("RenamePlayerCost").Value), () =>
            {
                // The name is read from the input again when the prompt is confirmed; cancelling
                // does nothing.
                Singleton<GameSettingMgr>.Instance.SendChangePlayerName(newNameInput.value);

            }, () =>
            {
            });
        }
        else
        {
            Singleton<GameSettingMgr>.Instance.SendChangePlayerName(newNameInput.value);
        }
    }

}
