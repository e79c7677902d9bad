/*
 * Renders one damage-ranking row: card portrait, quality frame, level, stars, damage bar and
 * amount. SetData fills the row from a DamageInfo scaled against the top value, or shows a blanked
 * row when no card is attached. RefreshDamage then updates the text and bar on active rows and
 * renames the GameObject so that a larger damage gives a smaller name.
 */
using UnityEngine;

public class RankGroupProxy
{

    public GameObject go;
    private UISprite sptCard;
    private UISprite sptQuality;
    private UIProgressBarEx progress;
    private UILabelEx lblLv;
    private UILabelEx lblDamage;
    /// <summary>
    /// Sized once from the configured maximum star level; the child names Spt_Star1 onward are
    /// 1-based.
    /// </summary>
    public Transform[] starGroup = new Transform[Singleton<GeneralDefine>.Instance.MaxCardStarLevel];

    public RankGroupProxy(GameObject _go)
    {
        go = _go;
        sptCard = go.GetChildControl<UISprite>("Prefab_OwnCard/Spt_Portrait");
        sptQuality = go.GetChildControl<UISprite>("Prefab_OwnCard/Spt_Quality");
        progress = go.GetChildControl<UIProgressBarEx>("UIPrg_AtkValue");
        lblDamage = go.GetChildControl<UILabelEx>("UIPrg_AtkValue/Lbl_Content");
        lblLv = go.GetChildControl<UILabelEx>("Prefab_OwnCard/Lbl_Lv");
        for (int i = 0; i < starGroup.Length; i++)
        {
            starGroup[i] = go.GetChildControl<Transform>("Prefab_OwnCard/Spt_Star/Spt_Star" + (i + 1));
        }
    }

    public void SetData( int _maxValue, DamageInfo _damageInfo )
    {
        if (_damageInfo.cardInfo == null)
        {
            // Clear hides the row, so it is reactivated afterwards to show an empty slot.
            Clear();
            go.gameObject.SetActive(true);
            return;
        }
        go.gameObject.SetActive(true);
        RefIcon.SetSprite(sptCard, _damageInfo.cardInfo.cardData.GetIconId());
        RefIcon.SetSprite(sptQuality, _damageInfo.cardInfo.cardData.IsAwaken ? "FightAwakeIcon" : Singleton<GeneralDefine>.Instance.GetCardQualityIcon(_damageInfo.cardInfo.quality));
        // Float division: 300 damage against a top value of 1200 fills a quarter of the bar.
        progress.value = (float)_damageInfo.resultValue / (float)_maxValue;
        lblLv.text = _damageInfo.cardInfo.level.ToString();
        lblDamage.text = _damageInfo.resultValue.ToString();
        SetStar(_damageInfo.cardInfo.starLevel);
    }

    public void SetStar(int _starLevel)
    {
        // Shows the first starLevel stars and hides the rest, so level 3 shows Spt_Star1 to
        // Spt_Star3.
        for (int i = 0; i < _starLevel; i++)
        {
            if (starGroup[i] != null)
            {
                starGroup[i].gameObject.SetActive(true);
            }
        }
        for (int i = _starLevel; i < starGroup.Length; i++)
        {
            if (starGroup[i] != null)
            {
                starGroup[i].gameObject.SetActive(false);
            }
        }
    }

    public void Clear()
    {
        go.gameObject.SetActive(false);
        RefIcon.SetSprite(sptCard, string.Empty);
        RefIcon.SetSprite(sptQuality, string.Empty);
        progress.value = 0;
        lblDamage.text = "0";
        go.name = "0";
    }

    public void RefreshDamage( int _value, float _progress )
    {
        if (!go.activeSelf)
        {
            return;
        }
        // 1500 damage gives the name 2147482147, and names of equal length order by descending
        // damage.
        go.name = (int.MaxValue - _value).ToString();
        // Shown in thousands with one decimal, so 1234 becomes 1.2K.
        lblDamage.text = (_value / 1000.0f).ToString("F1") + "K";
        progress.value = _progress;
    }
}
