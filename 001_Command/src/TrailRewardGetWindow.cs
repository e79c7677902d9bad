/*
 * Shows the combined reward for a set of claimed trial score prizes. OpenWindow opens the window
 * and sums gold and experience over every prize id. It then shows the gold total for Nightmare, or
 * the experience total for HideAndSeek, in one label with its matching icon.
 */
using System.Collections.Generic;
using UnityEngine;

public class TrailRewardGetWindow : BaseWindowWrapper<TrailRewardGetWindow>
{
    private UISprite goldSprite;
    private UISprite expSprite;
    private UILabel rwdNumLabel;

    public void OpenWindow(TrialLevelType _trialLvType, List<int> _scoreIdList)
    {
        Open();

        // Other trial types leave the window open with both icons hidden and the label empty.
        if (_trialLvType != TrialLevelType.HideAndSeek && _trialLvType != TrialLevelType.Nightmare)
        {
            return;
        }
        
        int gold = 0, exp = 0;
        for (int li = 0; li < _scoreIdList.Count; ++li)
        {
            RefTrialScoreRankPrize currentPrize = RefTrialScoreRankPrize.GetScoreRewardId(_scoreIdList[li]);
            // An id with no prize record stops the whole sum, so nothing is displayed even if
            // earlier ids were valid.
            if (currentPrize == null)
            {
                return;
            }

            gold += currentPrize.Gold;
            exp += currentPrize.Exp;
        }

        // Both totals are summed but only one is shown; for example, Nightmare prizes of 100 and
        // 50 gold show 150.
        if (_trialLvType == TrialLevelType.Nightmare)
        {
            NGUITools.SetActive(goldSprite.gameObject, true);
            rwdNumLabel.text = string.Format("{0}", gold);
        }
        else
        {
            NGUITools.SetActive(expSprite.gameObject, true);
            rwdNumLabel.text = string.Format("{0}", exp);
        }
        
    }
    
    protected override void OnInitUIControlLogic()
    {
        var currencyContainer = uiPrefab.GetChildControl<Transform>("Prefab_Currency").gameObject;
        NGUITools.SetActive(currencyContainer, true);

        this.goldSprite = uiPrefab.GetChildControl<UISprite>("Prefab_Currency/Spt_Gold");
        this.expSprite = uiPrefab.GetChildControl<UISprite>("Prefab_Currency/Spt_Exp");
        this.rwdNumLabel = uiPrefab.GetChildControl<UILabel>("Prefab_Currency/Lbl_Num");

        ClearUI();
    }

    protected override void OnPreClose()
    {
        base.OnPreClose();
        ClearUI();
    }

    private void ClearUI()
    {
        NGUITools.SetActive(this.goldSprite.gameObject, false);
        NGUITools.SetActive(this.expSprite.gameObject, false);
        this.rwdNumLabel.text = string.Empty;
    }
}
