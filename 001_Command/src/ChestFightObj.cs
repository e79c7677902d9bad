/// <summary>
/// Turns damage taken into score for the current dungeon, cast as a TrailExpDungeon, and into gold
/// coins, each of whose handles sends oneGoldValue gold.
/// </summary>
public class ChestFightObj : MobFightObj
{
  int curDamage;
  int oneGoldNeedHp;
  int oneGoldValue;
  public ChestFightObj()
    : base()
  {
  }

  public void InitGoldInfo(int _needHp, int _goldValue)
  {
    oneGoldNeedHp = _needHp;
    oneGoldValue = _goldValue;
  }

  public override void Injured(AttackResultInfo _attackResultInfo, bool isCheckTrigger = true, bool CheckDamageLink = true)
  {
    base.Injured(_attackResultInfo, isCheckTrigger, CheckDamageLink);
    curDamage += _attackResultInfo.resultValue;
    ((TrailExpDungeon)Singleton<DungeonMgr>.Instance.CurDungeon).Score += _attackResultInfo.resultValue;
    if (curDamage > oneGoldNeedHp)
    {
      // Whole multiples become coins and the remainder carries over: 250 damage at 100 per coin
      // shows 2 coins and keeps 50. The check is strict, so exactly 100 waits for more damage.
      int addNum = curDamage / oneGoldNeedHp;
      
      System.Action goldAttachHandle = () =>
      {
        Send.SendMsg(SendType.BattleGetGold, new object[] { oneGoldValue });           
      };
      Send.SendMsg(SendType.ShowGoldCoin, new object[] { sid, addNum, position, goldAttachHandle });
      curDamage -= addNum * oneGoldNeedHp;
    }
  }

}
