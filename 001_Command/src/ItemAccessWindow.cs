/*
 * Shows where an item can be obtained. A header gives the item's name, owned count, icon and
 * quality frame, and below it comes one entry per non-zero production id. Entries are ProduceProxy
 * wrappers around clones of a hidden template, pooled in approachList and reused across calls, and
 * unused ones are hidden. The table uses custom sorting and resets the scroll view after each
 * layout, and a tip is shown when there are no sources.
 */
using System.Collections.Generic;
using UnityEngine;

public class ItemAccessWindow : BaseWindowWrapper<ItemAccessWindow>
{
    public class IAItemGroup : UIGroup
    {
        public UILabelEx lblName;
        public UILabelEx lblNum;
        public UISprite sptIcon;
        public UISprite sptQuality;
        public UISprite sptBg;

        /// <summary>
        /// One star slot per possible card star level.
        /// </summary>
        public Transform[] stars = new Transform[PluginSingleton<GeneralDefine>.Instance.MaxCardStarLevel];

        /// <summary>
        /// SetIcon sets this flag and SetQuality reads it, so the icon has to be set before the
        /// quality.
        /// </summary>
        public bool isChip = false;
        public RewardStruct itemData;

        public override void InitGroup(GameObject _parent)
        {
            base.InitGroup(_parent);
            lblName = _parent.GetChildControl<UILabelEx>("Lbl_Name");
            lblNum = _parent.GetChildControl<UILabelEx>("Lbl_Number");
            sptIcon = _parent.GetChildControl<UISprite>("Spt_Icon");
            sptQuality = _parent.GetChildControl<UISprite>("Spt_Quality");
            sptBg = _parent.GetChildControl<UISprite>("Spt_Bg");

            for (int i = 0; i < stars.Length; i++)
                stars[i] = _parent.GetChildControl<Transform>("Spt_Star/Spt_Star" + (i + 1));
        }

        protected override void ClearGroup()
        {

        }

        public void SetGroupValue(RewardStruct itemData)
        {
            lblName.text = itemData.itemName;
            int count = 0;
            // Equipment counts come from GetExchangeEquipCount; every other type uses the generic
            // item count.
            if (itemData.ItemType == PrizeType.Equip)
            {
                count = Singleton<ItemMgr>.Instance.GetExchangeEquipCount(itemData.ItemID);
            }
            else
            {
                count = ItemMgr.GetItemCount(itemData.ItemType, itemData.ItemID);
            }
            lblNum.text = count.ToString();

            SetIcon(itemData.ItemType, itemData.ItemID);
            SetQuality(itemData.quality);
        }
        void SetIcon(PrizeType _type, int _id)
        {
            isChip = RefUniformItem.IsChip(_type, _id);
            // Chip items switch the icon and background to the Chip sprite type; all others use
            // Sliced.
            sptIcon.type = (isChip ? UIBasicSprite.Type.Chip : UIBasicSprite.Type.Sliced);
            if (sptBg != null)
                sptBg.type = (isChip ? UIBasicSprite.Type.Chip : UIBasicSprite.Type.Sliced);
            RefIcon.SetSprite(sptIcon, RefUniformItem.GetItemIconID(_type, _id));
        }
        public void SetQuality(int _quality)
        {
            // Layouts without a quality sprite simply skip the frame.
            if (sptQuality == null)
                return;

            RefIcon.SetSprite(sptQuality, (isChip ?
                PluginSingleton<GeneralDefine>.Instance.GetChipQualityIcon(_quality)
                : PluginSingleton<GeneralDefine>.Instance.GetQualityIcon(_quality)));
        }
        void SetStar()
        {
            for (int i = 0; i < stars.Length; i++)
                stars[i].gameObject.SetActive(false);
            if (itemData.ItemType != PrizeType.Card)
                return;
            RefCard ch = RefCard.GetCardData(itemData.ItemID);
            if (ch == null || ch.StarLevel.Count < 2)
                return;
            for (int i = 0; i < ch.StarLevel[1]; i++)
            {
                if (stars[i] != null)
                    stars[i].gameObject.SetActive(true);
            }
            for (int i = ch.StarLevel[1]; i < stars.Length; i++)
            {
                if (stars[i] != null)
                    stars[i].gameObject.SetActive(false);
            }
        }
    }

    private GameObject ACCESS_GROUP_TEMPLATE;
    /// <summary>
    /// 显示条目
    /// </summary>
    List<ProduceProxy> approachList = new List<ProduceProxy>();
    UIPanel panel;
    UITable table;
    UIScrollView scrollView;
    UISprite sptTip;
    UIButton btnClose;
    IAItemGroup itemGroup = new IAItemGroup();
    protected override void OnInitUIControlLogic()
    {
        base.OnInitUIControlLogic();
        approachList.Clear();

        btnClose = uiPrefab.GetChildControl<UIButton>("Btn_Close");
        EventDelegate.Add(btnClose.onClick, () => { Close(); });

        sptTip = uiPrefab.GetChildControl<UISprite>("Spt_IfNo");
        sptTip.gameObject.GetChildControl<UILabel>("Lbl_Tip").text = GameMessage.GetLang("$Win_AccessDetial_NoWay");

        // The template stays hidden and serves only as the source for cloned entries.
        ACCESS_GROUP_TEMPLATE = uiPrefab.GetChildControl<Transform>("UISv_Activity/Panel/ActivityOne").gameObject;
        ACCESS_GROUP_TEMPLATE.SetActive(false);
        itemGroup.InitGroup(uiPrefab.GetChildControl<Transform>("Role_Head").gameObject);

        panel = uiPrefab.GetChildControl<UIPanel>("UISv_Activity/Panel");
        table = panel.gameObject.GetComponentInChildrenFast<UITable>();
        scrollView = panel.gameObject.GetComponentInChildrenFast<UIScrollView>();
        if (table != null)
        {
            table.sorting = UITable.Sorting.Custom;
            // After every layout pass the scroll view is reset to its start position.
            table.onReposition = scrollView.ResetPosition;
        }

        subUIPanels.Add(panel);
    }



    public void OpenWnd(RewardStruct itemData)
    {
        if (itemData == null)
            return;

        itemGroup.SetGroupValue(itemData);

        List<int> ProduceIdList = itemData.uniformData.ProduceIdList;
        // RemoveAll edits the list held by uniformData itself, so the zero ids are also removed
        // from that data.
        ProduceIdList.RemoveAll(f => { return f == 0; });
        sptTip.gameObject.SetActive(ProduceIdList.Count == 0);
        for (int i = 0; i < ProduceIdList.Count; i++)
        {
            // New entries are cloned only when the pool is smaller than the id list; earlier ones
            // are reused.
            if (i >= approachList.Count)
            {
                //克隆条目添加进去
                GameObject ga = NGUITools.AddChild(table.gameObject, ACCESS_GROUP_TEMPLATE);
                ProduceProxy _pg = new ProduceProxy(ga);
                approachList.Add(_pg);
            }
            approachList[i].go.SetActive(true);
            approachList[i].SetData(ProduceIdList[i]);
            // Names are the index padded to eight digits, for example 3 becomes 00000003, so name
            // order matches list order.
            approachList[i].go.name = i.ToString("D8");
        }
        for (int i = ProduceIdList.Count; i < approachList.Count; i++)
        {
            approachList[i].go.SetActive(false);
        }
        // The table lays out on its next update, which then triggers the scroll reset set up in
        // OnInitUIControlLogic.
        table.repositionNow = true;
        DoOpen();
    }
}
