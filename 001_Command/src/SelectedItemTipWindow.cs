/*
 * A confirmation tooltip with a message, a left and a right button, and either a currency amount
 * or an item reward. OpenAndShowTooltip rebinds both buttons so each one closes the window and
 * queues its callback on OnCloseCallBack. The left button is shown only when a left callback is
 * given. Custom button texts overwrite the labels until OnClose restores the originals captured at
 * setup. SetCurreny and SetItemReward switch between the two reward displays.
 */
using UnityEngine;

public class SelectedItemTipWindow : BaseWindowWrapper<SelectedItemTipWindow>
{
    private UIGrid buttonGrid;
    private UIButtonEx leftBtn;
    private UIButtonEx rightBtn;

    private UILabelEx lblTip;

    private UILabelEx lblGoldNum;
    private GameObject goldGo;
    private GameObject rewardGo;

    private string orig_leftContent;
    private string orig_rightContent;

    private BagItemGroup rewardGroup;

    protected override void OnInitUIControlLogic()
    {
        buttonGrid = uiPrefab.GetChildControl<UIGrid>("Grid_Btn");
        leftBtn = uiPrefab.GetChildControl<UIButtonEx>("Grid_Btn/1Button_Cancel");
        rightBtn = uiPrefab.GetChildControl<UIButtonEx>("Grid_Btn/2Button_Accept");
        lblTip = uiPrefab.GetChildControl<UILabelEx>("Container_Reward/Lbl_Tip");

        rewardGo = uiPrefab.GetChildControl<Transform>("Container_Reward/Prefab_Reward").gameObject;

        goldGo = uiPrefab.GetChildControl<Transform>("Container_Reward/Prefab_Currency").gameObject;
        lblGoldNum = uiPrefab.GetChildControl<UILabelEx>("Container_Reward/Prefab_Currency/Lbl_Num");

        // These default bindings only close the window; every OpenAndShowTooltip call replaces
        // them.
        EventDelegate.Set(leftBtn.onClick, DoClose);
        EventDelegate.Set(rightBtn.onClick, DoClose);

        // The prefab's button texts are captured once, so OnClose can undo any custom text.
        orig_leftContent = leftBtn.content.text;
        orig_rightContent = rightBtn.content.text;

        rewardGroup = new BagItemGroup();
        rewardGroup.InitGroup(uiPrefab.GetChildControl<Transform>("Container_Reward/Prefab_Reward").gameObject);
        rewardGroup.Clear();
    }
    protected override void OnPreOpen()
    {
        base.OnPreOpen();
        EventDelegate.Add(Launch.OnClickReturn, DoClose);
    }

    protected override void OnPreClose()
    {
        base.OnPreClose();
        EventDelegate.Remove(Launch.OnClickReturn, DoClose);
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        // Depth is set to 1 on every open.
        Depth = 1;
    }

    protected override void OnClose()
    {
        base.OnClose();
        leftBtn.content.text = orig_leftContent;
        rightBtn.content.text = orig_rightContent;
    }

    public void OpenAndShowTooltip(string _content, EventDelegate.Callback _call_left = null, EventDelegate.Callback _call_right = null)
    {
        if(lblTip != null)
            lblTip.text = _content;
        // The right button is always shown. The grid is repositioned below so the remaining
        // buttons are laid out again.
        leftBtn.gameObject.SetActive(_call_left != null);

        EventDelegate.Set(leftBtn.onClick, delegate()
        {
            DoClose();
            // The callback is added as one-shot after DoClose, so it fires once and does not pile
            // up across later opens.
            if (_call_left != null)
                EventDelegate.Add(OnCloseCallBack, _call_left, true);
        });
        EventDelegate.Set(rightBtn.onClick, delegate()
        {
            DoClose();
            if (_call_right != null)
                EventDelegate.Add(OnCloseCallBack, _call_right, true);
        });

        buttonGrid.repositionNow = true;
        DoOpen();
    }

    /// <summary>
    /// 自定义按钮显示文字
    /// </summary>
    public void OpenAndShowTooltip(string _content, string _btnText_left, string _btnText_right, EventDelegate.Callback _call_left = null, EventDelegate.Callback _call_right = null)
    {
        // Null or empty text keeps the current label. Custom text stays until OnClose restores it.
        if (!string.IsNullOrEmpty(_btnText_left))
        {
            leftBtn.content.text = _btnText_left;
        }
        if (!string.IsNullOrEmpty(_btnText_right))
        {
            rightBtn.content.text = _btnText_right;
        }

        OpenAndShowTooltip(_content, _call_left, _call_right);
    }

    /// <summary>
    /// Currency and item reward are exclusive: this shows the amount and hides the reward slot;
    /// SetItemReward does the reverse.
    /// </summary>
    public void SetCurreny(int _num)
    {
        rewardGo.gameObject.SetActive(false);
        goldGo.gameObject.SetActive(true);
        lblGoldNum.text = _num.ToString();
    }

    public void SetItemReward(RewardStruct _rs)
    {
        rewardGo.gameObject.SetActive(true);
        goldGo.gameObject.SetActive(false);
        rewardGroup.SetData(_rs);
    }
}
