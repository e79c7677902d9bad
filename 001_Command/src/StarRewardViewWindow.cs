/*
 * Builds and shows the rewards for one star reward record, and sends the claim request when the
 * player presses the button. OpenRewardView looks up the record, puts gold and crystal amounts
 * into their labels, and turns every other entry into an item icon in the grid. It then sets the
 * button from the claim state and opens the window. A network handler is registered only while the
 * window is open. A successful claim reply shows the reward popup, built from the cached record,
 * and closes this window.
 */
using UnityEngine;
using System.Collections.Generic;
using RenreVio;
using c2g;

public class StarRewardViewWindow : BaseWindowWrapper<StarRewardViewWindow>
{
    public const int REWARD_NUM = 5;

    UILabelEx gold;
    UILabelEx crystal;
    UIButton receive;
    UILabelEx receiveLabel;
    public UIGrid uiGrid_Item;
    /// <summary>
    /// Item groups created by AddItem; OnResetEvent destroys their root objects and empties the
    /// list.
    /// </summary>
    public List<ItemGroup> itemList = new List<ItemGroup>();

    /// <summary>
    /// Record loaded by OpenRewardView and kept so the claim reply handler can build the reward
    /// list shown after a successful claim.
    /// </summary>
    RefReward starReward = null;

    protected override void OnInitUIControlLogic()
    {
        base.OnInitUIControlLogic();

        receive = uiPrefab.GetChildControl<UIButton>("Btn_Receive");
        receiveLabel = uiPrefab.GetChildControl<UILabelEx>("Btn_Receive/Lbl_Content");

        gold = uiPrefab.gameObject.GetChildControl<UILabelEx>("Gold");
        crystal = uiPrefab.gameObject.GetChildControl<UILabelEx>("Crystal");

        uiGrid_Item = uiPrefab.GetChildControl<UIGrid>("Spt_RewardBg");
       

        // Starts the grid with no leftover item icons.
        OnResetEvent();
    }

    protected override void OnOpen()
    {
        base.OnOpen();

        // Paired with the unregister in OnClose, so replies are handled only while the window is
        // open.
        Singleton<ProtolHandler>.Instance.RegisterHandler(5, 17, OnResceiveStarReward);
    }

    protected override void OnClose()
    {
        base.OnClose();

        Singleton<ProtolHandler>.Instance.UnregisterHandler(5, 17, OnResceiveStarReward);

        // Destroys the item icons so the next OpenRewardView fills an empty grid.
        OnResetEvent();
    }

    protected override void OnResetEvent()
    {
        base.OnResetEvent();

        for (int i = 0; i < itemList.Count; i++)
        {
            GameObject.Destroy(itemList[i].parent);
        }
        itemList.Clear();
    }

    public void AddItem(PrizeType _type, int _itemID, int _count)
    {
        // Clones the shared item prefab under the grid; the grid is not re-laid out here, so
        // callers set repositionNow after adding all items.
        GameObject itemGroup = NGUITools.AddChild(this.uiGrid_Item.gameObject, Singleton<CommonControlMgr>.Instance.PrefabItem);
        BagItemGroup bagItem = new BagItemGroup();
        
        bagItem.InitGroup(itemGroup);
        bagItem.SetData(_type, _itemID, _count);
        bagItem.UseItemTips(UIWidget.Pivot.Top);
        itemList.Add(bagItem);
    }

    public void OpenRewardView(int _sceneId, int _star, int _rewardID, int _state)
    {
        // An unknown reward id leaves the window unopened and the labels unchanged.
        starReward = RefReward.GetReward(_rewardID);
        if (starReward == null)
        {
            return;
        }

        int _gold = 0;
        int _crystal = 0;
        // ItemList and ItemCountList are parallel: the amount for ItemList[i] is ItemCountList[i];
        // zero ids and ids with no item record are skipped.
        for (int i = 0; i != starReward.ItemList.Count; ++i)
        {
            if (starReward.ItemList[i] == 0)
                continue;

            RefUniformItem unifromItem = RefUniformItem.GetRef(starReward.ItemList[i]);
            if (unifromItem == null)
                continue;
            // Gold and crystal get no icon, and each assignment replaces the previous one: gold
            // entries of 100 then 50 leave the label showing 50.
            if (unifromItem.ItemType == PrizeType.Gold)
            {
                _gold = starReward.ItemCountList[i];
                continue;
            }
            else if (unifromItem.ItemType == PrizeType.Crystal)
            {
                _crystal = starReward.ItemCountList[i];
                continue;
            }
            AddItem(unifromItem.ItemType, unifromItem.ItemID, starReward.ItemCountList[i]);
        }

        gold.text = _gold.ToString();
        crystal.text = _crystal.ToString();

        // Asks the grid to lay out its children on its next update, after all icons exist.
        uiGrid_Item.repositionNow = true;

        // Only state 1 enables the button; states 0 and 2 clear its click handlers, and any other
        // value leaves the label and handlers as they were.
        receive.isEnabled = (_state == 1);
        switch (_state)
        {
            case 0:
                {
                    receiveLabel.text = GameMessage.GetLang("NoFinish");
                    receive.onClick.Clear();
                }
                break;
            case 1:
                {
                    receiveLabel.text = GameMessage.GetLang("GetRwd");
                    // Set replaces earlier click delegates; the closure captures the scene id and
                    // star count sent in the claim request.
                    EventDelegate.Set(receive.onClick, delegate
                    {
                        Singleton<LevelMgr>.Instance.Send_ReceiveStarReward(_sceneId, _star);
                    });
                }
                break;
            case 2:
                {
                    receiveLabel.text = GameMessage.GetLang("HadGetRwd");
                    receive.onClick.Clear();
                }
                break;
        }

        StarRewardViewWindow.Open();
    }

    public void OnResceiveStarReward(NetworkPacket _packet)
    {
        var data = _packet.GetPacketData<c2g.S_ReceiveTripleStarAward.data>();

        // On failure the window stays open with its current contents.
        if (data.success)
        {
            GetRewardWindow.Open();
            GetRewardWindow.instance.SetData(RefReward.GetRewardList(starReward));
            StarRewardViewWindow.Close();
        }
    }
}
