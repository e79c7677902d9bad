/*
 * Binds one blacklist row. SetData fills the head icon and the level-and-name label and keeps the
 * entry. The delete button asks FriendMgr to remove that name from the blacklist, and the check
 * button opens the player info window for the stored entry.
 */
using UnityEngine;
using core;

public class BlackInfoProxy : UIGroup {
    private string friendName;
    private UISprite sptHeadIcon;
    private UIButton btnDelete;
    private UIButton btnCheck;
    private UILabelEx lblInfo;
    private core.FriendInfo.data info;
    public override void InitGroup(GameObject _parent) {
        base.InitGroup(_parent);
        sptHeadIcon = _parent.GetChildControl<UISprite>("Spt_LederHead");
        btnDelete = _parent.GetChildControl<UIButton>("Btn_Delete");
        btnCheck = _parent.GetChildControl<UIButton>("Btn_Check");
        lblInfo = _parent.GetChildControl<UILabelEx>("Lbl_Info");
        EventDelegate.Set(btnDelete.onClick, OnDelete);
        EventDelegate.Set(btnCheck.onClick, OnCheck);
    }

    public void SetData(core.FriendInfo.data _info) {
        info = _info;
        RefIcon.SetSprite(sptHeadIcon, _info.icon);
        lblInfo.text = string.Format("Lv.{0} {1}", _info.teamLevel, _info.name);
        friendName = _info.name;
        // A larger addTime gives a smaller name: addTime 200 gives 9999999800 and 100 gives
        // 9999999900. While the names have equal length, an ascending name sort puts later entries
        // first.
        parent.name = (10000000000 - _info.addTime).ToString();
    }

    private void OnDelete() {
        Singleton<FriendMgr>.Instance.SendDelFromBlacklist(friendName);
    }

    private void OnCheck() {
        if (info == null) {
            return;
        }
        BaseWindowWrapper<ChatInfoWindow>.instance.Open(new InteractiveObj(info));
    }
}
