/*
 * Creates mob actors on the mob layer, tagged as mobs; destruction runs the base actor cleanup.
 */
using UnityEngine;

public class Mob : Actor {
	public string teamSpriteName = "10011";
	
	public static Mob Create (int _sid, int _dataID) {
		Mob mob = BaseObject.Create<Mob> (_sid, _dataID);

		mob.gameObject.layer = Layer.MobLayer;
		mob.objectType = ObjectType.Mob;

		return mob;
	}

    protected void OnDestroy() {
        base.OnDestroy();
    }

}
