/*
 * Shows the first-purchase rewards and can push the player toward the recharge window.
 * OnInitUIControlLogic builds the reward display once from the parallel ID and count lists in
 * ShopBuyCrystalMgr. Crystal and gold fill two labels, and every other reward gets its own gift
 * entry together with an ItemGroup for tips. When the version enables it, a "no more tips" toggle
 * stores today's short date in LocalSave, and isTipsFirstBuyToday compares against that date.
 * OnOpen starts the effects and, only when entered from the shop, a five-second countdown to the
 * recharge window that any touch cancels. OnClose removes the countdown handlers.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class FirstBuyWindow : BaseWindowWrapper<FirstBuyWindow>
{
    /// <summary>
    /// LocalSave key. The stored value is either the short date on which the toggle was checked or
    /// an empty string.
    /// </summary>
    public static string m_firstBuyNoMoreTips = "FirstBuyNoMoreTips";

    public ViewCardGroup viewCardGroup;//查看卡牌Group

    /// <summary>
    /// Indexed in parallel with the reward ID list. Slots for crystal, gold, or IDs that do not
    /// resolve stay null, and GiftItemGroup.SetGroupValue reads the slot at its own index.
    /// </summary>
    public ItemGroup[] rwdItemUI;//物品信息成员

    private const int COUNT_DOWN = 5;//倒计时 (s)
    private GameObject prefabShopItem;

    private UIButton btnBuyCrystal;//充值
    private UIButton btnClose;
    private UILabel lblGold;
    private UILabel lblCrystal;
    private UIPanel panel;
    private UITable table;

    GameObject goRenWu;
    GameObject goKuangKuang;
    GameObject goWenZi;
    GameObject goTitle;

    private int countDown;//倒计时 (s)
    public EnterPoint enterPoint;
    /// <summary>
    /// Records whether UpdateBySecond and onUpdate are currently registered, so that OnClose
    /// unregisters them only when a shop entry bound them and they were not already dropped by a
    /// touch.
    /// </summary>
    private bool bindEvent = false;

    protected override void OnInitUIControlLogic()
    {
        base.OnInitUIControlLogic();

        goRenWu = uiPrefab.GetChildControl<Transform>("effect_renwu").gameObject;
        goKuangKuang = uiPrefab.GetChildControl<Transform>("effect_kuangkuang").gameObject;
        goWenZi = uiPrefab.GetChildControl<Transform>("effect_wenzi").gameObject;
        goTitle = uiPrefab.GetChildControl<Transform>("effect_title").gameObject;
        btnBuyCrystal = uiPrefab.GetChildControl<UIButton>("Btn_BuyCrystal");
        btnClose = uiPrefab.GetChildControl<UIButton>("Btn_Close");

        lblGold = uiPrefab.GetChildControl<UILabel>("UISv_Reward/Lbl_Money");
        lblCrystal = uiPrefab.GetChildControl<UILabel>("UISv_Reward/Lbl_Crystal");
        lblGold.gameObject.SetActive(false);
        lblCrystal.gameObject.SetActive(false);
        panel = uiPrefab.GetChildControl<UIPanel>("UISv_Reward/Panel");
        table = uiPrefab.GetChildControl<UITable>("UISv_Reward/Panel/UIGrid");

        prefabShopItem = uiPrefab.GetChildControl<Transform>("UISv_Reward/Prefab_Gift").gameObject;
        prefabShopItem.SetActive(false);

       

        subUIPanels.Add(panel);

        viewCardGroup = new ViewCardGroup();
        viewCardGroup.InitGroup(uiPrefab.GetChildControl<Transform>("Prefab_CardView").gameObject);

        EventDelegate.Set(btnClose.onClick, OnReturn);
        EventDelegate.Set(btnBuyCrystal.onClick, DefaultOpen.OpenRechargeWindow);

        // The count at index i belongs to the ID at index i, so both lists must stay the same
        // length and order.
        List<int> itemIDList = Singleton<ShopBuyCrystalMgr>.Instance.itemIDList;
        List<int> itemCountList = Singleton<ShopBuyCrystalMgr>.Instance.itemCountList;

        if (itemIDList == null || itemIDList.Count == 0)
        {
            Debug.LogError("首充信息中奖品列表为空");
            return;
        }


        RefUniformItem reward = null;

        rwdItemUI = new ItemGroup[itemIDList.Count];
        GiftItemGroup tmpGroup = null;
        // Walks every reward ID. A reward that cannot be resolved is skipped and leaves its
        // rwdItemUI slot null.
        for (int i = 0; i != itemIDList.Count; ++i)
        {
            reward = RefUniformItem.GetRef(itemIDList[i]);
            if (reward == null)
            {
                continue;
            }
            if (reward.ItemType == PrizeType.Crystal)
            {
                lblCrystal.gameObject.SetActive(true);
                lblCrystal.text = itemCountList[i].ToString();
            }
            else if (reward.ItemType == PrizeType.Gold)
            {
                lblGold.gameObject.SetActive(true);
                lblGold.text = itemCountList[i].ToString();
            }
            else
            {
                GameObject shopItem = NGUITools.AddChild(table.gameObject, prefabShopItem);
                // Zero-padded names keep the text order the same as the list order: index 0
                // becomes "00000001" and index 9 becomes "00000010".
                shopItem.name = (i + 1).ToString("D8");
                tmpGroup = new GiftItemGroup();
                tmpGroup.InitGroup(shopItem);
                tmpGroup.Show(true);
                rwdItemUI[i] = new ItemGroup();
                rwdItemUI[i].InitGroup(shopItem);
                // The first two entries (indices 0 and 1) show their tips to the right, and every
                // later entry shows them to the left.
                rwdItemUI[i].UseItemTips(i <= 1 ? UIWidget.Pivot.Right : UIWidget.Pivot.Left);
                // This has to come after rwdItemUI[i] is created, because SetGroupValue writes
                // into that slot through the window instance.
                tmpGroup.SetGroupValue(reward, itemCountList[i], i);
            }
        }

        // The toggle starts checked whenever any value is saved under the key, even if that saved
        // date is not today.
        if (Singleton<VersionMgr>.Instance.firstBuyTips)
        {
            Transform changeLangPanel = GetContainer_Korea();
            if (changeLangPanel != null)
            {
                changeLangPanel.gameObject.SetActive(true);
                UIToggle toogle = GetNoTipsToggle();
                if (!string.IsNullOrEmpty(LocalSave.GetString(m_firstBuyNoMoreTips)))
                {
                    toogle.value = true;
                }
                if (toogle != null)
                {
                    EventDelegate.Set(toogle.onChange, toogleNoTipsCallback);
                }
            }
        }
    }

    Transform GetContainer_Korea()
    {
        return uiPrefab.GetChildControl<Transform>("Container_Korea");
    }

    UIToggle GetNoTipsToggle()
    {
        UIToggle toogle = uiPrefab.GetChildControl<UIToggle>("Container_Korea/Tge_NoMoreTip");
        return toogle;
    }

    /// <summary>
    /// Returns false when the toggle cannot be found.
    /// </summary>
    bool GetNoTipsToggleValue()
    {
        bool noMoreTips = false;
        UIToggle toogle = uiPrefab.GetChildControl<UIToggle>("Container_Korea/Tge_NoMoreTip");
        if(toogle!=null)
        {
            noMoreTips = toogle.value;
        }
        return noMoreTips;
    }


    //首次打开首冲界面首冲需求条件判断
    public static bool isTipsFirstBuyToday()
    {
        // Returns true only when the saved string equals today's short date. An empty or missing
        // value gives false, and a date saved on an earlier day also gives false.
        bool rs = true;
        string val = LocalSave.GetString(m_firstBuyNoMoreTips);
        if (string.IsNullOrEmpty(val))
        {
            return false;

        }

        return val.Equals(System.DateTime.Now.ToShortDateString()) == rs;
    }

    /// <summary>
    /// Checking the toggle stores today's date, so isTipsFirstBuyToday stays true for the rest of
    /// that day. Unchecking it stores an empty string, which makes it false again.
    /// </summary>
    private void toogleNoTipsCallback()
    {
        if (GetNoTipsToggleValue())
        {
            LocalSave.SetString(m_firstBuyNoMoreTips, System.DateTime.Now.ToShortDateString());
        }
        else 
        {
            LocalSave.SetString(m_firstBuyNoMoreTips, string.Empty);
        }
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        // The scroll view is reset only after the table has repositioned, so the view starts at
        // the laid-out first entry.
        table.repositionNow = true;
        table.onReposition = delegate()
        {
            uiPrefab.GetChildControl<UIScrollView>("UISv_Reward/Panel").ResetPosition();
        };

        // 开始特效
        UINormalEffect.BeginEffect(this, "UI_Win_FirstBuyWindow_kuangkuang", goKuangKuang, 0f, 0f, true);
        UINormalEffect.BeginEffect(this, "UI_Win_FirstBuyWindow_laba", goTitle, 0f, 0f, true);
        UINormalEffect.BeginEffect(this, "UI_Win_FirstBuyWindow_renwu", goRenWu, 0f, 0f, true);
        UINormalEffect.BeginEffect(this, "UI_Win_FirstBuyWindow_wenzi", goWenZi, 0f, 0f, true);

        // Only a shop entry starts the countdown. It sets the counter to COUNT_DOWN, subscribes to
        // per-second ticks and per-frame updates, and marks bindEvent.
        if (enterPoint == EnterPoint.FromShop)
        {
            bindEvent = true;
            countDown = COUNT_DOWN;
            OnTimeMsg.RegisterMsg(OnTimeMsgType.Second, UpdateBySecond);
            EventDelegate.Add(WindowManager.Instance.onUpdate, onUpdate );
        }
    }

    protected override void OnPreOpen()
    {
        base.OnPreOpen();

        // This return handler is removed again in OnPreClose, so each open adds exactly one
        // binding.
        EventDelegate.Add(Launch.OnClickReturn, OnReturn);
    }

    protected override void OnPreClose()
    {
        UINormalEffect.StopEffect(goKuangKuang);
        UINormalEffect.StopEffect(goTitle);
        UINormalEffect.StopEffect(goRenWu);
        UINormalEffect.StopEffect(goWenZi);
        base.OnPreClose();
        EventDelegate.Remove(Launch.OnClickReturn, OnReturn);
    }

    protected override void OnClose()
    {
        base.OnClose();
        // Resets the entry point, so a later open that does not set it again does not start the
        // countdown.
        enterPoint = EnterPoint.NONE;
        if (bindEvent)
        {
            OnTimeMsg.UnregisterMsg(OnTimeMsgType.Second, UpdateBySecond);
            EventDelegate.Remove(WindowManager.Instance.onUpdate, onUpdate);
            bindEvent = false;
        }
    }

    /// <summary>
    /// Runs once per second tick. Starting from 5, the fifth tick brings the counter to 0 and opens
    /// the recharge window.
    /// </summary>
    private void UpdateBySecond(params object[] objs)
    {
        --countDown;
        if (countDown == 0)
        {
            DefaultOpen.OpenRechargeWindow();
        }
    }

    /// <summary>
    /// Checked every frame: the first touch on screen removes both handlers, so the recharge window
    /// is not opened automatically.
    /// </summary>
    private void onUpdate()
    {
        if (Input.touchCount > 0)
        {
            OnTimeMsg.UnregisterMsg(OnTimeMsgType.Second, UpdateBySecond);
            EventDelegate.Remove(WindowManager.Instance.onUpdate, onUpdate);
            bindEvent = false;
        }
    }

}
