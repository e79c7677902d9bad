/*
 * A one-shot command run when an actor dies. Start clears the actor's buffs and stops its
 * movement. Unless the actor's own death trigger fires, it then notifies every object's any-death
 * triggers and the enemies' enemy-death triggers before telling the dungeon. A defender dying in a
 * normal dungeon also drops gold coins. Tick is not overridden, so the command finishes on its
 * first tick.
 */
using UnityEngine;

using Command.Detail;

namespace Command
{
    public class Dead : CommandBase
    {
        public Dead()
        {
        }
        public override void Start()
        {
            if (actor == null)
            {
                Debug.LogError("actor = null ， 有错");
                return;
            }
            actor.buffMgr.ClearAllBuff();
            // 停止移动
            Send.SendMsg(SendType.CmdStopMove, actor.sid);
            //死亡方法
            if (!actor.skillInfoMng.CheckSelfDeadTrigger())
            {
                foreach (BaseFightObj o in Singleton<ObjectControlMgr>.Instance.allObjList.Values)
                {
                    o.skillInfoMng.CheckChanceTrigger(actor.sid, CastConditions.AnyDead);
                }
                foreach (BaseFightObj o in Singleton<ObjectControlMgr>.Instance.GetEnemyList(actor.fightGroupType).Values)
                {
                    o.skillInfoMng.CheckChanceTrigger(actor.sid, CastConditions.EnemyDead);
                }
                Singleton<DungeonMgr>.Instance.CurDungeon.CheckDie(actor);
            }
            // Gold drops even when the self-death trigger fired; a defender whose card data is
            // missing drops nothing.
            if (actor.fightGroupType == FightGroupType.Defender
                && Singleton<DungeonMgr>.Instance.CurDungeon.dungeonType == DungeonType.Normal)
            {
                RefCard _cardInfo = RefCard.GetCardData(actor.cardId);
                if (_cardInfo == null)
                {
                    return;
                }
                // The drop is split into a random number of coins, and each coin's callback sends
                // an equal share of the dungeon's gold factor. The int Range excludes its max, and
                // integer division drops the remainder, e.g. 100 over 3 coins gives 33 each.
                int _count = UnityEngine.Random.Range(Singleton<GeneralDefine>.Instance.DropGoldRandomMin, Singleton<GeneralDefine>.Instance.DropGoldRandomMax);
                int _onceGold = ((NormalDungeon)Singleton<DungeonMgr>.Instance.CurDungeon).OneFactorGold / _count;
                System.Action callback = () =>
                {
                    Send.SendMsg(SendType.BattleGetGold, _onceGold);
                };
                Send.SendMsg(SendType.ShowGoldCoin, actor.sid, _count, actor.position, callback);
            }
        }
    }
}
