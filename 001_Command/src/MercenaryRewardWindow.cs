/*
 * Shows the two income figures from a mercenary's return. GuildMercenaryWindow calls
 * MercenaryRewardView on this window's instance, which fills both labels and then opens the
 * window.
 */
using UnityEngine;

/// <summary>
/// 雇佣兵雇佣奖励返回
/// </summary>
public class MercenaryRewardWindow : BaseWindowWrapper<MercenaryRewardWindow>
{
    #region Propertys
    UILabelEx mercenaryReward;      // 雇佣兵收益
    UILabelEx garrisonReward;       // 派遣收益
    UIButton close;     // 关闭
    #endregion

    #region BaseFunction
    protected override void OnInitUIControlLogic()
    {
        base.OnInitUIControlLogic();

        mercenaryReward = uiPrefab.GetChildControl<UILabelEx>("Lbl_Mercenary");
        garrisonReward = uiPrefab.GetChildControl<UILabelEx>("Lbl_Send");
        close = uiPrefab.GetChildControl<UIButton>("Btn_OK");
        EventDelegate.Add(close.onClick, OnReturn);
    }
    #endregion

    #region Esay Functions
    public void MercenaryRewardView(int _mercenary, int _garrison)
    {
        mercenaryReward.text = _mercenary.ToString();
        garrisonReward.text = _garrison.ToString();

        // The labels are written before Open, so the values are already in place when the window
        // appears. The OK button closes it through OnReturn.
        BaseWindowWrapper<MercenaryRewardWindow>.Open();
    }
    #endregion
}
