using UnityEngine;

/// <summary>
/// One buff offered after an endless-tower floor: its border, icon and text; a click picks it
/// (C0545). When the server answers, the picked one slides to the held row and the window closes.
/// </summary>
public class WaitSelectProxy
{
    GameObject go;
    UISprite sptBg;
    UISprite sptIcon;
    UILabelEx lblDesc;
    int endlessId;

    public RefEndlessStarSkill refStarSkill;

    public WaitSelectProxy(GameObject _go)
    {
        go = _go;
        sptBg = go.GetComponent<UISprite>();
        sptIcon = go.GetChildControl<UISprite>("Spt_Icon");
        lblDesc = go.GetChildControl<UILabelEx>("Lbl_Desc");
        EventDelegate.Set(go.GetComponent<UIButton>().onClick, OnSelect);
    }

    public void SetData(int _endlessId, RefEndlessStarSkill _skill)
    {
        endlessId = _endlessId;
        refStarSkill = _skill;
        go.SetActive(true);
        RefIcon.SetSprite(sptBg, _skill.GetBgIconId());
        RefIcon.SetSprite(sptIcon, _skill.GetIconId());
        lblDesc.text = _skill.GetDesc();
    }

    public void Clear()
    {
        go.SetActive(false);
    }

    void OnSelect()
    {
        Singleton<CombatMgr>.Instance.Send_SelectFightReward(endlessId, refStarSkill.ID);
    }

    public void MoveTo(Vector3 _position)
    {
        TweenPosition tween = TweenPosition.Begin(go, 0.5f, _position);
        EventDelegate.Add(tween.onFinished, () => { BaseWindowWrapper<ClimbTowerBuffWindow>.Close(); }, true);
    }
}
