/*
 * Animates a card's experience gain after a team update. SetGroupValue shows the card at its old
 * level and experience and stores the target. BeginAddExp then hooks UpgradeExp to the level
 * label's update callback. Each update eases a running experience total toward the target,
 * recomputes the level and progress bar from it, and unhooks itself after about one second of real
 * time; ClearGroup also unhooks it.
 */
using UnityEngine;
using core;

public class UIRoleExp : UIGroup
{
    UISprite portrait;
    UISprite quality;
    UILabelEx labelLevel;
    UIProgressBarEx expProgress;
    UILabelEx expValue;
    UILabelEx addExp;
    UILabelEx cardName;

	// 设置经验增长变量
    float targetExp;
    float currentExp;
    int totalAddExp;
    int targetLevel;
    int oldLevel;
    /// <summary>
    /// Real-time seconds since the animation began, capped at 1, and also used as the Lerp fraction
    /// on each update.
    /// </summary>
    float threshold;

    public override void InitGroup(GameObject _parent)
    {
        base.InitGroup(_parent);
        portrait = UnityEngineExtends.GetChildControl<UISprite>(_parent, "Spt_Portrait");
        quality = UnityEngineExtends.GetChildControl<UISprite>(_parent, "Spt_Quality");
        labelLevel = UnityEngineExtends.GetChildControl<UILabelEx>(_parent, "Lbl_Lv");
        expProgress = UnityEngineExtends.GetChildControl<UIProgressBarEx>(_parent, "UIPrg_Exp");
        expValue = UnityEngineExtends.GetChildControl<UILabelEx>(_parent, "UIPrg_Exp/Lbl_Num");
        addExp = UnityEngineExtends.GetChildControl<UILabelEx>(_parent, "UIPrg_Exp/Lbl_Content");
        cardName = UnityEngineExtends.GetChildControl<UILabelEx>(_parent, "Lbl_Name");
    }

	// 获取卡牌升级之前的数据
    public void SetGroupValue(core.CardTeamUpdateInfo.msg _data)
    {
        sid = _data != null ? (int)_data.sId : 0;
        parent.SetActive(_data != null);

        if (_data == null)
        {
            ClearGroup();
            return;
        }

        CardInfo info = Singleton<CardListMgr>.Instance.GetPlayerCardInfo(sid);
        RefIcon.SetSprite(portrait, RefModel.GetModel(info.cardData.ModelID).GetIconID());
        RefIcon.SetSprite(quality, info.cardData.IsAwaken ? "FightAwakeIcon" : Singleton<GeneralDefine>.Instance.GetCardQualityIcon(info.quality));
        labelLevel.text = "[b]" + _data.oldGrade;
        oldLevel = _data.oldGrade;
        int currentLvTotalExp = RefCardExp.GetTotalExp(oldLevel);
        int currentLvupExp = RefCardExp.GetUpgradeExp(oldLevel);
        // If GetTotalExp(5) is 400 and oldExp is 30, currentExp starts at 430 for level 5.
        currentExp = _data.oldExp + currentLvTotalExp;
        expProgress.value = (_data.oldExp / (float)currentLvupExp);
        expValue.text = string.Format("{0}/{1}", _data.oldExp, currentLvupExp);
        cardName.text = info.cardData.GetName();

        // 目标数值
        targetLevel = _data.currGrade;
        targetExp = _data.currExp + RefCardExp.GetTotalExp(targetLevel);
        // Equals targetExp minus the starting currentExp, so a target of 520 and a start of 430
        // show +90.
        totalAddExp = RefCardExp.GetTotalExp(targetLevel) + _data.currExp - (RefCardExp.GetTotalExp(oldLevel) + _data.oldExp);

        addExp.text = string.Empty;
        threshold = 0;
        addExp.gameObject.SetActive(false);
    }

    protected override void ClearGroup()
    {
        base.ClearGroup();
        EventDelegate.Remove(labelLevel.UpdateCallBack, UpgradeExp);
    }

    public void BeginAddExp()
    {
        EventDelegate.Add(labelLevel.UpdateCallBack, UpgradeExp);
        addExp.gameObject.SetActive(true);
    }

    void UpgradeExp()
    {
        threshold += RealTime.deltaTime;
        threshold = Mathf.Min(threshold, 1.0f);

        // Lerping from the already-moved value with a growing fraction lands exactly on the target
        // once the fraction reaches 1.
        currentExp = Mathf.Lerp(currentExp, targetExp, threshold);

        if (threshold >= 1.0f)
        {
            EventDelegate.Remove(labelLevel.UpdateCallBack, UpgradeExp);
        }

        // The level is recomputed from the running total, so the label ticks up as each level's
        // total is passed.
        int level = RefCardExp.GetLevelByExp((int)currentExp);
        labelLevel.text = "[b]" + level.ToString();
        addExp.text = "[b]" + GameMessage.GetLang("En_Exp") + " +" + totalAddExp;

        int currentTotalExp = RefCardExp.GetTotalExp(level);
        int currentLvupExp = RefCardExp.GetUpgradeExp(level);

        // Progress is the part of the running total inside the current level divided by that
        // level's span, so 430 with a level total of 400 and a span of 100 gives 0.3.
        expProgress.value = (currentExp - currentTotalExp) / currentLvupExp;
        expValue.text = string.Format("{0:F0}/{1}", currentExp - currentTotalExp, currentLvupExp);
    }
}
