/*
 * Runs the guild-stage overlay on top of the 3D guild scene. While the window is open, every
 * WindowManager update feeds input to the guild controller and moves each building's name label to
 * the building's current screen position. The welfare reward box is shown, with an effect, only
 * while today's claim count is below the configured limit. The box's state is set on open from
 * DailyRefreshValueMgr and is updated again by DailyRefreshValueChanged messages. The return key
 * sends the player back to the city rather than just closing.
 */
using core;
using System.Collections.Generic;
using UnityEngine;

public class GuildStageWindow : BaseWindowWrapper<GuildStageWindow>
{
    private UIButton buttonEnter;
    private UIButton buttonChat;
    private UIButton rewardBox;

    protected override void OnInitUIControlLogic()
    {
        base.OnInitUIControlLogic();

        buttonEnter = uiPrefab.GetChildControl<UIButton>("Container/Btn_Enter");

        buttonChat = uiPrefab.GetChildControl<UIButton>("Btn_Chat");
        EventDelegate.Add(buttonChat.onClick, GuildChat);
        // The tag label on the chat button is hidden at setup.
        buttonChat.GetChildControl<UILabel>("Lbl_Tag").gameObject.SetActive(false);

        rewardBox = uiPrefab.GetChildControl<UIButton>("BD_03/Btn_Get");
        // Clicking the box sends the welfare claim straight to GuildDonateMgr, with no
        // confirmation.
        EventDelegate.Add(rewardBox.onClick, Singleton<GuildDonateMgr>.Instance.Send_ReceiveWelfare);
    }

    protected override void OnPreOpen()
    {
        base.OnPreOpen();

        WinMsg.RegisterMsg(WinMsgType.DailyRefreshValueChanged, OnDailyRefreshEvent);

        BaseWindowWrapper<PlayerResourceBarWindow>.instance.SwitchWindow(ToggleWindow.GuildStage);

        EventDelegate.Add(WindowManager.Instance.onUpdate, GuildStage.guildControl.ListenInput);
        EventDelegate.Add(WindowManager.Instance.onUpdate, UpdateNameTransform);

        // Applying the current value here sets the box correctly before any change message
        // arrives.
        OnDailyRefresh(DailyRefresh_ValueType.GuildBuildingWelfare_Times, Singleton<DailyRefreshValueMgr>.Instance.GetDailyRefreshValue(DailyRefresh_ValueType.GuildBuildingWelfare_Times));

        EventDelegate.Add(Launch.OnClickReturn, OnReturn);
    }

    protected override void OnOpen()
    {
        base.OnOpen();
    }

    protected override void OnPreClose()
    {
        base.OnPreClose();

        WinMsg.UnregisterMsg(WinMsgType.DailyRefreshValueChanged, OnDailyRefreshEvent);

        EventDelegate.Remove(WindowManager.Instance.onUpdate, GuildStage.guildControl.ListenInput);
        EventDelegate.Remove(WindowManager.Instance.onUpdate, UpdateNameTransform);

        EventDelegate.Remove(Launch.OnClickReturn, OnReturn);
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    public override void OnReturn()
    {
        Send.SendMsg(SendType.ReturnCity, DefaultOpen.OpenMainWindow);
    }

    void GuildChat()
    {
        //打开聊天界面
        DefaultOpen.OpenChatWindow(core.ProtoEnum.ChatType.CHATTYPE_GUILD, string.Empty); 
    }

    private void UpdateNameTransform()
    {
        foreach (GuildBuilding tempBuilding in GuildStage.buildingList)
        {
            // Each label is looked up by the building's GameObject name, and buildings without a
            // matching label are skipped.
            Transform tempText = uiPrefab.GetChildControl<Transform>(tempBuilding.name);

            if (tempText != null)
            {
                Vector3 viewPos = Camera.main.WorldToViewportPoint(tempBuilding.nameTrans.position);

                // A viewport z of 0 or less means the point is at or behind the main camera, so
                // the label is hidden there.
                tempText.gameObject.SetActive(viewPos.z > 0);

                // z is zeroed before converting with the UI camera, so only the screen x and y
                // carry over. For example, a viewport point of (0.5, 0.5) places the label at the
                // centre of the UI view.
                viewPos.z = 0;

                Vector3 tempUIPos = UICamera.eventHandler.cachedCamera.ViewportToWorldPoint(viewPos);

                tempText.position = tempUIPos;
            }
        }
    }

    void OnDailyRefreshEvent(params object[] _objs)
    {
        // _objs[0] is unboxed as int before the enum cast, so the sender must box an int or the
        // enum itself.
        DailyRefresh_ValueType valueType = (DailyRefresh_ValueType)(int)_objs[0];
        int times = (int)_objs[1];

        OnDailyRefresh(valueType, times);
    }

    void OnDailyRefresh(DailyRefresh_ValueType arg1, int arg2)
    {
        if (arg1 == DailyRefresh_ValueType.GuildBuildingWelfare_Times)
        {
            // For example, with a limit of 1, a count of 0 shows the box and starts the effect,
            // and a count of 1 hides the box and stops the effect.
            rewardBox.gameObject.SetActive(arg2 < Singleton<GeneralDefine>.Instance.WelfarePrizeRecieveTimes);

            if (arg2 < Singleton<GeneralDefine>.Instance.WelfarePrizeRecieveTimes)
            {
                UIWidgetEffect.BeginEffect(this, "UI_ghxiangzi", rewardBox.gameObject, true);
            }
            else
            {
                UIWidgetEffect.StopEffect(rewardBox.gameObject);
            }
        }
    }
}
