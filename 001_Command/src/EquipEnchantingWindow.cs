/*
 * Shows the up to four enchantment attribute slots of one equipment item, lets the player lock
 * slots, and sends a re-roll request paid either in crystals or in an item. OpenWindow stores the
 * item and opens the window; OnOpen then runs Clear, then RefreshWnd, which ends with SetCost(-1).
 * The reply handler is registered only between OnPreOpen and OnPreClose. A successful reply fills
 * chantTmpAttrList, which RefreshWnd uses instead of the item's own chantingList until the window
 * closes. RefreshWnd and SetCost share unlockNum and the lock toggles, so unlockNum must be zeroed
 * before every refresh.
 */
using System.Collections.Generic;
using UnityEngine;

public class EquipEnchantingWindow : BaseWindowWrapper<EquipEnchantingWindow>
{
    /// <summary>
    /// Set from the first bonus label's color at init; being static, it holds the value from the
    /// most recent window initialisation.
    /// </summary>
    public static Color orgiC;
    UILabelEx[] lblBouns = new UILabelEx[4];
    UILabelEx[] lblDelta = new UILabelEx[4];
    UILabelEx[] lblWashLimit = new UILabelEx[4];
    UIToggle[] togLock = new UIToggle[4];
    GameObject effectPlaceGo;
    static string wash_effect_name = "UI_Refining_1";

    UILabelEx equipName;
    EquipViewGroup viewEquipUI;
    /// <summary>
    /// Attributes from the last successful reply; while non-empty, RefreshWnd shows these instead
    /// of eqInfo.chantingList.
    /// </summary>
    List<EquipAttr> chantTmpAttrList = new List<EquipAttr>();

    private UIButton btnChant;
    private UIButton btnStoneChant;
    private EquipInfo eqInfo;
    private UILabelEx lblCost, lblStoneCost;
    private UISprite sprCost, sprStoneCost;
    /// <summary>
    /// One entry per lock toggle in toggle order, 1 for locked and 0 otherwise; every SetCost call
    /// rebuilds it, and it is sent with the request.
    /// </summary>
    private List<int> togggleList = new List<int>();
    /// <summary>
    /// True when either the crystal price or the item price for the current lock count can be paid,
    /// as last computed by SetCost.
    /// </summary>
    private bool enough;
    /// <summary>
    /// Number of slots whose unlock level the team level has reached; RefreshWnd only increments
    /// it, so Clear and the reply callback reset it to zero first.
    /// </summary>
    private int unlockNum;
    protected override void OnInitUIControlLogic()
    {
        base.OnInitUIControlLogic();
        UIButtonEx closeButton = uiPrefab.GetChildControl<UIButtonEx>("Btn_Out");
        EventDelegate.Set(closeButton.onClick, new EventDelegate.Callback(DoClose));
        btnChant = uiPrefab.GetChildControl<UIButton>("Btn_Do");
        btnStoneChant = uiPrefab.GetChildControl<UIButton>("Btn_Stone");

        // Btn_Do, whose label shows the crystal price, sends cost type 1; Btn_Stone, whose label
        // shows the item price, sends cost type 0.
        EventDelegate.Set(btnChant.onClick, () =>
        {
            SendChant(1);
        });

        EventDelegate.Set(btnStoneChant.onClick, () =>
        {
            SendChant(0);
        });

        equipName = uiPrefab.GetChildControl<UILabelEx>("Equip/Lbl_Name");
        lblCost = uiPrefab.GetChildControl<UILabelEx>("Btn_Do/Lbl_Cost");
        lblStoneCost = uiPrefab.GetChildControl<UILabelEx>("Btn_Stone/Lbl_Cost");
        sprCost = uiPrefab.GetChildControl<UISprite>("Btn_Do/Lbl_Cost/Spt_Icon");
        sprStoneCost = uiPrefab.GetChildControl<UISprite>("Btn_Stone/Lbl_Cost/Spt_Icon");

        for (int i = 0; i < 4; i++)
        {
            var loc = string.Format("Info/Container_{0}", i + 1);
            lblBouns[i] = uiPrefab.gameObject.GetChildControl<UILabelEx>(loc + "/Lbl_Name");
            lblDelta[i] = uiPrefab.gameObject.GetChildControl<UILabelEx>(loc + "/Lbl_Value");
            lblWashLimit[i] = uiPrefab.gameObject.GetChildControl<UILabelEx>(loc + "/Lbl_Max");
            togLock[i] = uiPrefab.gameObject.GetChildControl<UIToggle>(loc + "/Tge_Lock");
        }

        // Each toggle passes its own index, so SetCost can undo exactly the toggle that was just
        // switched on.
        EventDelegate.Set(togLock[0].onChange, () => { SetCost(0); });
        EventDelegate.Set(togLock[1].onChange, () => { SetCost(1); });
        EventDelegate.Set(togLock[2].onChange, () => { SetCost(2); });
        EventDelegate.Set(togLock[3].onChange, () => { SetCost(3); });

        if (lblBouns[0] != null)
            orgiC = lblBouns[0].color;

        viewEquipUI = new EquipViewGroup();
        viewEquipUI.InitGroup(uiPrefab.GetChildControl<Transform>("Equip").gameObject);
        viewEquipUI.SetGroupValue(null);

        // The refine effect is spawned under the equipment view's parent object.
        effectPlaceGo = viewEquipUI.parent;
    }

    protected override void OnPreOpen()
    {
        base.OnPreOpen();
        // Registered on each open and removed in OnPreClose, so reply packets reach
        // S1112_ChantEquip only while the window is open.
        PluginSingleton<ProtolHandler>.Instance.RegisterHandler(
            17,
            18,
            S1112_ChantEquip,
            true
        );
    }

    protected override void OnPreClose()
    {
        base.OnPreClose();
        PluginSingleton<ProtolHandler>.Instance.UnregisterHandler(
            17,
            18,
            S1112_ChantEquip
        );
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        // Clear must run first, because it zeroes unlockNum and unchecks every lock before
        // RefreshWnd counts the unlocked slots again.
        Clear();
        RefreshWnd();
    }

    protected override void OnClose()
    {
        base.OnClose();
        // Dropping the previous results makes the next open show the item's stored chantingList
        // again.
        chantTmpAttrList.Clear();
        togggleList.Clear();
    }

    public void OpenWindow(EquipInfo _eqInfo)
    {
        eqInfo = _eqInfo;
        DoOpen();
    }

    void Clear()
    {
        // Every slot starts with only its name label visible and its lock hidden and unchecked;
        // RefreshWnd then reveals the parts that apply.
        for (int i = 0; i < 4; i++)
        {
            lblBouns[i].SetActive(true);
            lblDelta[i].SetActive(false);
            lblWashLimit[i].SetActive(false);
            togLock[i].gameObject.SetActive(false);
            togLock[i].value = false;
        }
        unlockNum = 0;
    }

    /// <summary>
    /// Recomputes both prices from the base cost for the item's quality, doubled once per locked
    /// toggle, and enforces the lock limit for the toggle at index; index -1 skips that check.
    /// Example: a base item cost of 5 and a crystal cost of 100 with two locks give count 4, so the
    /// prices are 20 items or 400 crystals.
    /// </summary>
    void SetCost(int index)
    {
        togggleList.Clear();
        var cost = RefEnchantCost.EnchantCost(eqInfo.refEquip.Quality);
        var count = 1;

        RefIcon.SetSprite(sprCost, PluginSingleton<GeneralDefine>.Instance.GetCurrencyIcon(PrizeType.Crystal));
        RefIcon.SetSprite(sprStoneCost, RefItem.GetRefItem(cost.CostItem).IconID);

        for (int i = 0; i < togLock.Length; i++)
        {
            if (togLock[i].value)
            {
                count = count * 2;
                togggleList.Add(1);
            }
            else
            {
                togggleList.Add(0);
            }
        }

        // The limit is 2 to the power unlockNum. With 3 unlocked slots, count reaches 8 only when
        // three toggles are locked, so at most unlockNum minus one slots can be locked. The
        // offending toggle is switched back off, and the price labels keep their previous values.
        if (index != -1 && count >= Mathf.Pow(2, unlockNum))
            if (togLock[index].value == true)
            {
                togLock[index].value = false;
                GameMessage.ShowMessage("enCanNotLockAll");
                return;
            }

        lblStoneCost.text = (cost.CostCount * count).ToString();
        // Only the item button is disabled when items are short; the crystal button stays enabled
        // and relies on the combined enough flag.
        var c = Singleton<ItemMgr>.Instance.GetItemCount(cost.CostItem) >= cost.CostCount * count;
        lblStoneCost.color = c ? Color.white : Color.red;
        btnStoneChant.isEnabled = c;
        lblCost.text = (cost.Crystal * count).ToString();
        enough = ItemMgr.CheckItemCount(PrizeType.Crystal, (count * cost.Crystal)) ;
        lblCost.color = enough ? Color.white : Color.red;
        // After this line, enough is true if either currency covers its price.
        enough = enough || c;

    }



    void RefreshWnd()
    {
        // Nothing is drawn until OpenWindow has supplied an item.
        if (eqInfo == null) return;

        viewEquipUI.SetGroupValue(eqInfo);
        viewEquipUI.Show(true);

        equipName.text = eqInfo.refEquip.GetName();

        List<EquipAttr> attrs;

        if (chantTmpAttrList.Count != 0)
        {
            // The reply's attributes are copied into a new list before the slots are drawn.
            attrs = new List<EquipAttr>(chantTmpAttrList);
        }
        else
        {
            attrs = eqInfo.chantingList;
        }


        for (int i = 0; i < 4; i++)
        {
            // Red-quality items read enchant rows 5 to 8, and every other quality reads rows 1 to
            // 4; for example, slot i = 2 of a red item uses row 7.
            var qf = eqInfo.refEquip.Quality == CardQuality_Type.Quality_Red ? 4 : 0;
            var enInfo = RefEnchantInfo.EnchantInfo(i + 1 + qf);

            // Unlocked slots that have an attribute show its name, value, lock toggle and tier
            // color. Unlocked slots without one show placeholder text, and locked slots show the
            // required level.
            if (enInfo.unlockLevel <= Singleton<PlayerInforMgr>.Instance.playerInfo.teamLevel)
            {
                unlockNum++;
                if (i < attrs.Count)
                {
                    togLock[i].gameObject.SetActive(true);
                    lblDelta[i].SetActive(true);
                    lblBouns[i].text = GeneralDefine.GetPropName(attrs[i].buffType);
                    lblDelta[i].text = attrs[i].addValue.ToString();
                    // The enchant value table is searched for the row matching the item quality
                    // and the attribute's buff type. Its valueList must hold six ascending bounds,
                    // and the interval the value falls in picks the color. Example: with bounds
                    // 10, 20, 30, 40, 50, 60, an addValue of 25 falls in (20, 30] and is shown in
                    // blue. A value outside (0, last bound] leaves the label's color unchanged.
                    var values = RefEnchantValue.GetEnchantValue();

                    for (int j = 0; j < values.Count; j++)
                    {
                        if (values[j].cardQuality_Type == eqInfo.refEquip.Quality)
                        {
                            if (values[j].enchantBufferType == attrs[i].buffType)
                            {

                                RefEnchantValue info = values[j];

                                if (0 < attrs[i].addValue && attrs[i].addValue <= info.valueList[0])
                                {
                                    lblDelta[i].color = Color.white;
                                }
                                else if (info.valueList[0] < attrs[i].addValue && attrs[i].addValue <= info.valueList[1])
                                {
                                    lblDelta[i].color = Color.green;
                                }
                                else if (info.valueList[1] < attrs[i].addValue && attrs[i].addValue <= info.valueList[2])
                                {
                                    lblDelta[i].color = Color.blue;
                                }
                                else if (info.valueList[2] < attrs[i].addValue && attrs[i].addValue <= info.valueList[3])
                                {
                                    lblDelta[i].color = new Color(167f / 255f, 0f, 1f);
                                }
                                else if (info.valueList[3] < attrs[i].addValue && attrs[i].addValue <= info.valueList[4])
                                {
                                    lblDelta[i].color = Color.yellow;
                                }
                                else if (info.valueList[4] < attrs[i].addValue && attrs[i].addValue <= info.valueList[5])
                                {
                                    lblDelta[i].color = Color.red;
                                }
                            }
                        }

                    }

                }
                else
                {
                    lblBouns[i].text = "????";
                }
            }
            else
            {
                lblBouns[i].text = GameMessage.GetLang("enChantingUnlockLevel", enInfo.unlockLevel);
            }
        }
        // Prices are recomputed only after unlockNum has been counted; -1 skips the lock-limit
        // check.
        SetCost(-1);
    }


    void SendChant(int costType)
    {

        // Because enough covers both currencies, this check blocks only when neither price is
        // affordable, whichever button was pressed; confirming the prompt opens the recharge
        // window.
        if (!enough)
        {
            BaseWindowWrapper<SystemPromptWindow>.instance.OpenAndShowTooltip(GameMessage.GetLang("NoEnough_Crystal")
                , GameMessage.GetLang("Cancel"), GameMessage.GetLang("GotoNow"),
                UnityEngineExtends.DoNothing, () => { DefaultOpen.OpenRechargeWindow(); });
            return;
        }
        // Sends the item's server id, the 0/1 lock list built by SetCost and the chosen cost type.
        Singleton<ItemMgr>.Instance.Send_C1112_WashEquip((int)eqInfo.sId, togggleList, costType);

    }

    /// <summary>
    /// 强化结果返回
    /// </summary>
    /// <param name="_msg"></param>
    void S1112_ChantEquip(RenreVio.NetworkPacket _msg)
    {
        c2g.S_EnchantEquip .data data = _msg.GetPacketData<c2g.S_EnchantEquip.data>();

        // A non-success result is shown by its enum name as a message key, and the window stays as
        // it was.
        if (data.result != core.ProtoEnum.EnchantEquip.EnchantEquip_Success)
        {
            GameMessage.ShowMessage(data.result.ToString());
            return;
        }

        // The returned attributes replace any earlier results before the effect plays.
        chantTmpAttrList.Clear();
        for (int i = 0; i < data.attrs.Count; i++)
        {
            EquipAttr attr = new EquipAttr();
            attr.SetValue(data.attrs[i]);
            chantTmpAttrList.Add(attr);
        }

        // Redrawing waits for the refine effect to finish, so the new values appear only after it
        // ends.
        var eff = UINormalEffect.BeginEffect(this, wash_effect_name, effectPlaceGo);
        EventDelegate.Add(eff.OnFinished, () =>
        {
            // The refresh counts the unlocked slots from zero.
            unlockNum = 0;
            RefreshWnd();
        });
    }
}
