/*
 * Shows one player's portrait, level, name and guild name. Tapping the row opens an info window
 * for that player. SetGroupValue stores the player and attaches the tap handler, and the handler
 * does nothing once the row has been cleared.
 */
using UnityEngine;

public class UIPlayerGroup : UIGroup
{
    public UISprite icon;
    public UILabelEx level;
    public UILabelEx playerName;
    public UILabelEx guildName;

    public ArenaInfo playerInfo;

    public override void InitGroup(GameObject _parent)
    {
        base.InitGroup(_parent);

        // The trigger is placed on the row root so that a tap anywhere on the row reaches
        // ViewOpponentData.
        groupButton = _parent.AddMissingComponent<UIEventTrigger>();
        icon = _parent.GetChildControl<UISprite>("Spt_Icon");
        level = _parent.GetChildControl<UILabelEx>("Lbl_Lv");
        playerName = _parent.GetChildControl<UILabelEx>("Lbl_Name");
        guildName = _parent.GetChildControl<UILabelEx>("Lbl_GuildName");
    }

    public void SetGroupValue(ArenaInfo _player)
    {
        sid = _player != null ? _player.cid : 0;
        playerInfo = _player;
        parent.SetActive(_player != null);

        if (_player == null)
        {
            ClearGroup();
            return;
        }

        RefIcon.SetSprite(icon, _player.icon);
        level.text = _player.teamLevel.ToString();
        playerName.text = _player.name;
        guildName.text = _player.guildName;
        // The tap handler is added each time the row is filled, not in InitGroup.
        EventDelegate.Add(groupButton.onClick, ViewOpponentData);
    }

    private void ViewOpponentData()
    {
        // A row cleared by a null player keeps its handler, so the null check stops the window
        // opening with no player.
        if (playerInfo == null)
        {
            return;
        }
        BaseWindowWrapper<ChatInfoWindow>.instance.Open(new InteractiveObj(playerInfo));
    }


}
