/*
 * Shows a VIP tier as icon text on a label that sits on the parent object itself, plus a
 * background sprite from its Spt_Bg child; Show toggles the whole parent.
 */
using UnityEngine;

public class VIPGroup : UIGroup
{
    public UILabelEx lblVipLvl;

    public UISprite sptVipBg;

    public override void InitGroup(GameObject _parent)
    {
        base.InitGroup(_parent);
        lblVipLvl = _parent.GetComponent<UILabelEx>();
        sptVipBg = _parent.GetChildControl<UISprite>("Spt_Bg");
    }

    public void SetVipGroup(int _vipLevel)
    {
        // When VersionMgr's openVipView is off, both the text and the sprite name are empty, so
        // the badge is blank at every level.
        lblVipLvl.text = Singleton<VersionMgr>.Instance.openVipView?Singleton<GeneralDefine>.Instance.GetVIPIcon(_vipLevel):string.Empty;
        var bgName = Singleton<VersionMgr>.Instance.openVipView?Singleton<GeneralDefine>.Instance.GetVIPBgIcon(_vipLevel):string.Empty;
        RefIcon.SetSprite(sptVipBg, bgName);
    }

    public void Show(bool _show)
    {
        parent.SetActive(_show);
    }
}
