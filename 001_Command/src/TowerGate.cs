/*
 * Creates gate actors with the same setup as players (team-member layer, Player type, "Player_"
 * name), but draws them with a gate view.
 */
using UnityEngine;

public class TowerGate : Actor
{
    public static TowerGate Create(int _sid, int _dataID)
    {
        TowerGate player = BaseObject.Create<TowerGate>(_sid, _dataID);

        player.gameObject.layer = Layer.TeamMember;
        player.objectType = ObjectType.Player;

        player.gameObject.name = "Player_" + _sid;
        return player;
    }

    public override void InitActorView()
    {
        actorView = new GateView(gameObject, this);
    }
}
