/*
 * Creates boss actors on the mob layer, tagged as bosses, and gives them a boss view whose looping
 * effect restarts each time an animation ends.
 */
using UnityEngine;

public class Boss : Actor
{
    public static Boss Create(int _sid, int _dataID)
    {
        Boss boss = BaseObject.Create<Boss>(_sid, _dataID);
       
        boss.gameObject.layer = Layer.MobLayer;
        boss.objectType = ObjectType.Boss;

        return boss;
    }
    public override void InitActorView()
    {
        actorView = new BossView(gameObject, this);
    }
    protected override void AnimEndHandle()
    {
        ((BossView)actorView).PlayLoopEffect();
    }
}
