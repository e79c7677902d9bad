/*
 * Shows up to three element-level rewards the player can choose from and sends the chosen one to
 * the server. OpenWindow fills each reward slot from a list of reward ids and then opens the
 * window. Clicking a slot opens a confirmation tooltip, and confirming sends the selection. The
 * window closes itself only when the server's reply handler, registered just while it is open,
 * reports success.
 */
using UnityEngine;
using System.Collections.Generic;
using RenreVio;
using c2g;

public class ElementRewardWindow : BaseWindowWrapper<ElementRewardWindow>
{
    private const int MAX_REWARD_COUNT = 3;
    /// <summary>
    /// Slot groups are built once in OnInitUIControlLogic from children named Reward1 to Reward3,
    /// and OpenWindow reuses them.
    /// </summary>
    private BagItemGroup[] rewardGroupList = new BagItemGroup[MAX_REWARD_COUNT];

    #region BaseWnd
    protected override void OnInitUIControlLogic()
    {
        base.OnInitUIControlLogic();
        for (int i = 0; i < MAX_REWARD_COUNT; i++)
        {
            string path = string.Format("Reward{0}", (i + 1));
            GameObject obj = uiPrefab.GetChildControl<Transform>(path).gameObject;

            rewardGroupList[i] = new BagItemGroup();
            rewardGroupList[i].InitGroup(obj);
        }
    }

    protected override void OnPreOpen()
    {
        Singleton<ProtolHandler>.Instance.RegisterHandler(5, 99, S0562_SelectElemLevelReward);
        base.OnPreOpen();
    }

    protected override void OnPreClose()
    {
        Singleton<ProtolHandler>.Instance.UnregisterHandler(5, 99, S0562_SelectElemLevelReward);
        base.OnPreClose();
    }
    #endregion

    public void OpenWindow(List<int> rewardList)
    {
        for (int i = 0; i < rewardGroupList.Length; i++)
        {
            // A slot with no matching reward id is hidden. For example, two ids hide the third
            // slot.
            if (i < rewardList.Count)
            {
                int rewardSid = rewardList[i];
                List<RewardStruct> rewarded = RefReward.GetRewardList(rewardSid);
                // Only the first entry of a reward's list is shown. An id whose list is empty
                // hides its slot.
                if (rewarded.Count > 0)
                {
                    RewardStruct reward = rewarded[0];
                    // While the double-drop flag is 1, the shown count is doubled. A reward of 5
                    // displays as 10.
                    reward.count = Singleton<ActivityMgr>.Instance.doubleDropData.elementLvOpen == 1 ? reward.count * 2 : reward.count;
                    BagItemGroup item = rewardGroupList[i];
                    item.SetData(reward);
                    item.sid = rewardSid;
                    // The click lambda captures this slot's group, so the sid and item data it
                    // reads belong to the clicked slot.
                    item.SetOnClickCall(delegate()
                    {
                        string notice = string.Format(GameMessage.GetLang("SelectItem_Tip"), item.itemData.itemName);
                        BaseWindowWrapper<SelectedItemTipWindow>.instance.SetItemReward(item.itemData);
                        BaseWindowWrapper<SelectedItemTipWindow>.instance.OpenAndShowTooltip(notice, delegate()
                        {
                            
                        },delegate()
                        {
                            // Only the confirm callback sends the selection. The window stays open
                            // until S0562 reports success.
                            Singleton<ElementLevelMgr>.Instance.Send_C0563_SelectElemLevelReward(item.sid);
                        });
                    },false);
                }
                else
                {
                    rewardGroupList[i].Show(false);
                }
            }
            else
            {
                rewardGroupList[i].Show(false);
            }
        }

        DoOpen();
    }

    private void S0562_SelectElemLevelReward(NetworkPacket _packet)
    {
        c2g.S_SelectElemLevelReward.data packet = _packet.GetPacketData<c2g.S_SelectElemLevelReward.data>();

        // On a failed reply the window stays open, so the player can pick again.
        if (packet.success)
        {
            DoClose();
        }
    }
}
