/*
 * Shows where an equipment item comes from and whether its chips can be merged. Callers choose the
 * item through either OpenTheWindow overload, which stores it before opening, so RefreshWnd in
 * OnOpen can read it. The refresh fills in the name, up to two attributes, the chip count against
 * the merge need, the fate panel and the list of sources. Source rows are kept between opens and
 * reused. The merge button closes this window and hands the chip count to the merge window.
 */
using System.Collections.Generic;
using UnityEngine;

public class EquipAccessWindow : BaseWindowWrapper<EquipAccessWindow> {
    private UILabelEx[] nextLvAddAttrLable = new UILabelEx[2];
    private UILabelEx equipName;
    private UILabelEx alreadyHas;
    private UILabelEx[] lblBouns = new UILabelEx[2];
    private BagItemGroup itemGroup;
    /// <summary>
    /// Source rows from earlier opens are kept here and reused, so their objects are not created
    /// again every time.
    /// </summary>
    private List<ProduceProxy> approachList = new List<ProduceProxy>();
    private UIButton btnMerge;
    private UIScrollViewEx scrollView;
    private UITable approachTable;
    private UIPanel approachPanel;
    private GameObject approachPrefab;
    private UIToggle fateTog;
    private TweenPosition tpContainInfo;
    private TweenPosition tpContainFate;
    private TweenAlpha taContainFate;
    private EquipFateUI fateGroup = new EquipFateUI();
    private RefEquipInfo equip;

    protected override void OnInitUIControlLogic() {
        base.OnInitUIControlLogic();
        this.equipName = uiPrefab.GetChildControl<UILabelEx>("Container_Info/Lbl_Name");
        this.alreadyHas = uiPrefab.GetChildControl<UILabelEx>("Container_Info/Lbl_Own");
        this.btnMerge = uiPrefab.GetChildControl<UIButton>("Container_Info/Btn_Sure");
        EventDelegate.Add(this.btnMerge.onClick, new EventDelegate.Callback(this.OpenMerge));
        this.itemGroup = new BagItemGroup();
        this.itemGroup.InitGroup(uiPrefab.GetChildControl<Transform>("Container_Info/Prefab_Item").gameObject);
        for (int index = 0; index < 2; ++index) {
            this.lblBouns[index] = uiPrefab.gameObject.GetChildControl<UILabelEx>(string.Format("Container_Info/GoodsNatureAdd/Lbl_Add{0}", (object) (index + 1)));
            this.nextLvAddAttrLable[index] = this.lblBouns[index].gameObject.GetChildControl<UILabelEx>("Lbl_Name");
        }
        this.approachPrefab = uiPrefab.GetChildControl<Transform>("Container_Info/UISv_Activity/Panel/ActivityOne").gameObject;
        this.approachTable = uiPrefab.GetChildControl<UITable>("Container_Info/UISv_Activity/Panel/UITable");
        this.approachPanel = uiPrefab.GetChildControl<UIPanel>("Container_Info/UISv_Activity/Panel");
        this.scrollView = uiPrefab.GetChildControl<UIScrollViewEx>("Container_Info/UISv_Activity/Panel");
        this.fateGroup.OnInit(uiPrefab.GetChildControl<Transform>("Container_Fate").gameObject);
        this.subUIPanels.Add(this.fateGroup.panel);
        this.subUIPanels.Add(this.approachPanel);
        this.tpContainInfo = uiPrefab.GetChildControl<TweenPosition>("Container_Info");
        this.tpContainFate = uiPrefab.GetChildControl<TweenPosition>("Container_Fate");
        this.taContainFate = uiPrefab.GetChildControl<TweenAlpha>("Container_Fate");
    }

    protected override void OnOpen() {
        base.OnOpen();
        this.RefreshWnd();
    }

    protected override void OnPreOpen() {
        base.OnPreOpen();
    }

    protected override void OnPreClose() {
        base.OnPreClose();
        // Closing plays the info and fate tweens backwards, back to their start.
        this.ReserveViewFate();
    }

    public void OpenTheWindow(RefEquipInfo _refEquip) {
        if (_refEquip == null)
            return;
        // The item must be set before Open, because OnOpen calls RefreshWnd, which reads it.
        this.equip = _refEquip;
        BaseWindowWrapper<EquipAccessWindow>.Open();
    }

    public void OpenTheWindow(RefEquipChip _eqiupChip) {
        if (_eqiupChip == null)
            return;
        this.equip = RefEquipInfo.GetRefEquip(_eqiupChip.EquipID);
        BaseWindowWrapper<EquipAccessWindow>.Open();
    }

    private void RefreshWnd() {
        this.equipName.text = GameMessage.GetLang(this.equip.Name);
        // Merge starts disabled and is enabled only when a chip record exists and the player owns
        // at least ChipCount chips; owning 10 when 10 are needed enables it.
        this.btnMerge.isEnabled = false;
        RefEquipChip _refEquipChip = (RefEquipChip) null;
        RefEquipChip.equipChip.TryGetValue(this.equip.EquipId, out _refEquipChip);
        if (_refEquipChip != null) {
            int equipChipCount = Singleton<ItemMgr>.Instance.GetEquipChipCount(this.equip.EquipId);
            int chipCount = _refEquipChip.ChipCount;
            this.btnMerge.isEnabled = equipChipCount >= chipCount;
        }
        int index = 0;
        int count = this.equip.AttributeType.Count;
        // At most two attributes are shown; an item with one attribute hides the second label.
        for (; index < 2; ++index) {
            NGUITools.SetActive(this.lblBouns[index].gameObject, index < count);
            if (index < count) {
                BuffType attributeType = this.equip.AttributeType[index];
                int baseValue = this.equip.BaseValue[index];
                this.lblBouns[index].text = string.Format("{0}+{1}", (object) GeneralDefine.GetPropName(attributeType), (object) baseValue);
                NGUITools.SetActive(this.nextLvAddAttrLable[index].gameObject, index < count);
                BuffType buffType = this.equip.AttributeType[index];
                this.nextLvAddAttrLable[index].text = string.Format(GameMessage.GetLang("$EquipLvUpTip"), (object) this.equip.UpValue[index]);
            }
        }
        int itemCount = ItemMgr.GetItemCount(PrizeType.Equipchip, this.equip.EquipId);
        int needChipCount = 0;
        if (_refEquipChip != null)
            needChipCount = _refEquipChip.ChipCount;
        else
            Debug.LogError((object) "该装备没有碎片");
        // The owned count is red when it is 0, green when it is above the need, and plain
        // otherwise. With a need of 10: 0 shows red, 5 and 10 show plain, and 12 shows green.
        string text = itemCount > 0 ? (itemCount > needChipCount ? GameMessage.GetLang("$OwnChipNum", (object) string.Format("[00FF00]{0}[-]", (object) itemCount), (object) needChipCount) : GameMessage.GetLang("$OwnChipNum", (object) itemCount, (object) needChipCount)) : GameMessage.GetLang("$OwnChipNum", (object) string.Format("[FF0000]{0}[-]", (object) itemCount), (object) needChipCount);
        this.alreadyHas.text = text;
        this.fateGroup.SetData(this.equip.EquipId);
        // The item icon is filled with a count of 0, and its number label is hidden.
        this.itemGroup.SetGroupValue(new RewardStruct(PrizeType.Equip, this.equip.EquipId, 0), false);
        this.itemGroup.itemNumber.gameObject.SetActive(false);
        this.scrollView.ResetPosition();
        foreach (ProduceProxy approach in this.approachList)
            approach.go.SetActive(false);
        int uniformItemId = RefUniformItem.GetUniformItemId(PrizeType.Equip, this.equip.EquipId);
        RefUniformItem refUniformItem = RefUniformItem.GetRef(uniformItemId);
        if (refUniformItem == null || refUniformItem.ProduceIdList.Count == 0)
            return;
        List<ProduceProxy> produceProxyList = new List<ProduceProxy>((IEnumerable<ProduceProxy>) this.approachList);
        this.approachList.Clear();
        int usedCount = 0;
        int oldCount = produceProxyList.Count;
        // Old rows are reused in order, and extra sources get new rows. With 3 old rows and 5
        // sources, 3 rows are reused and 2 are added.
        foreach (int _produceId in refUniformItem.ProduceIdList) {
            if (oldCount > usedCount) {
                ProduceProxy produceProxy = produceProxyList[usedCount];
                produceProxy.SetData(_produceId);
                this.approachList.Add(produceProxy);
            }
            else
                this.AddApproach(_produceId);
            ++usedCount;
        }
        // Old rows beyond the number of sources are destroyed. With 5 old rows and 2 sources, rows
        // 2 to 4 are removed.
        for (int index2 = usedCount; index2 < oldCount; ++index2) {
            ProduceProxy produceProxy = produceProxyList[index2];
            produceProxy.go.Destroy();
        }
        this.approachTable.repositionNow = true;
    }

    public void AddApproach(int produceId) {
        // Each new row is a copy of the ActivityOne template, placed under the table; the table
        // then lays itself out again on its next update.
        GameObject _go = NGUITools.AddChild(this.approachTable.gameObject, this.approachPrefab);
        ProduceProxy produceProxy = new ProduceProxy(_go);
        produceProxy.SetData(produceId);
        this.approachTable.repositionNow = true;
        this.approachList.Add(produceProxy);
    }

    private void ReserveViewFate() {
        this.tpContainInfo.PlayReverse();
        this.tpContainFate.PlayReverse();
        this.taContainFate.PlayReverse();
    }

    private void OpenMerge() {
        // The window closes before the item is checked, so a tap always closes it even when no
        // item is set.
        this.DoClose();
        if (this.equip == null)
            return;
        BaseWindowWrapper<BagMergeWindow>.Open();
        // The merge window opens first, then receives the chip reward with the player's current
        // chip count for this item.
        BaseWindowWrapper<BagMergeWindow>.instance.SetData(new RewardStruct(PrizeType.Equipchip, this.equip.EquipId, Singleton<ItemMgr>.Instance.GetEquipChipCount(this.equip.EquipId)));
    }
}
