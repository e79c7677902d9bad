/*
 * One recommended-friend entry: SetData fills the icon and level label and stores the friend's
 * info and name. The Add button sends a friend request by that stored name, and the Check button
 * opens the chat info window for the stored info.
 */
using UnityEngine;
using core;

/// <summary>
/// 推荐好友的界面
/// </summary>
public class RecommendedFriendProxy : UIGroup
{
    private string friendName;
    private UISprite sptHeadIcon;
    private UIButton btnAdd;
    private UIButton btnCheck;
    private UILabelEx lblInfo;
    private core.FriendInfo.data info;
    public override void InitGroup(UnityEngine.GameObject _parent)
    {
        base.InitGroup(_parent);
        sptHeadIcon = _parent.GetChildControl<UISprite>("Spt_LederHead");
        btnAdd = _parent.GetChildControl<UIButton>("Btn_Add");
        btnCheck = _parent.GetChildControl<UIButton>("Btn_Check");
        lblInfo = _parent.GetChildControl<UILabelEx>("Lbl_Info");
        EventDelegate.Set(btnAdd.onClick, OnAdd);
        EventDelegate.Set(btnCheck.onClick, OnCheck);
    }

    public void SetData(core.FriendInfo.data _info)
    {
        info = _info;
        RefIcon.SetSprite(sptHeadIcon, _info.icon);
        // For example, teamLevel 12 and name "Hero" give the text "Lv.12 Hero".
        lblInfo.text = string.Format("Lv.{0} {1}", _info.teamLevel, _info.name);
        friendName = _info.name;
    }

    void OnAdd()
    {
        Singleton<FriendMgr>.Instance.Send_RequestAddFriend(friendName);
    }

    void OnCheck()
    {
        // Guards a click that comes before SetData has stored any info.
        if(info == null)
        {
            return;
        }
        BaseWindowWrapper<ChatInfoWindow>.instance.Open(new InteractiveObj(info));
    }

}
