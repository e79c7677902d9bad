/*
 * Creates player actors on the team-member layer, tagged as players and named "Player_" plus the
 * server id, each with a player view.
 */
using UnityEngine;

public class Player : Actor {
	public string teamSpriteName = "10010";

    void OnDestroy()
    {
        base.OnDestroy();
    }

    public static Player Create (int _sid, int _dataID) {
		Player player = BaseObject.Create<Player> (_sid, _dataID);
        player.gameObject.layer = Layer.TeamMember;
        player.objectType = ObjectType.Player;

        player.gameObject.name = "Player_" + _sid;
        return player;
	}

    public override void InitActorView()
    {
        actorView = new PlayerView(gameObject, this);
    }
}
