/*
 * Monster fighter. Init loads the card's monster type and its blood and energy drop thresholds,
 * and passive skills gain the dungeon's extra mob skills. After each injury, every drop whose
 * threshold is at or above the remaining health fraction is shown once and then removed.
 */
using System.Collections.Generic;
using UnityEngine;

public class MobFightObj : BaseFightObj
{
  public MonsterType monsterType;
  public bool isBoss;
  List<DropBloodStruct> dropBloodList = new List<DropBloodStruct>();
  List<DropEnergyStruct> dropEnergyList = new List<DropEnergyStruct>();
  public MobFightObj()
    : base()
  {
  }

  public override void Init(int _sid, int _cardId)
  {
    base.Init(_sid, _cardId);
    InitDropBlood();
    InitMonsterType();
  }

  protected override void InitPassiveSkill()
  {
    base.InitPassiveSkill();
    var cardData = RefCard.GetCardData(cardId);
    foreach (var skill in Singleton<DungeonMgr>.Instance.CurDungeon.mobExtraSkillList)
    {
      // Extra skills take the card's level; a zero id ends the list and later entries are skipped.
      if (skill == 0) break;
      skillIdList.Add(skill);
      skillLvList.Add(cardData.CardLevel);
    }
  }

  void InitDropBlood()
  {
    RefCard card = RefCard.GetCardData(cardId);
    if (card == null)
      return;
    dropBloodList.Clear();
    dropEnergyList.Clear();
    foreach (var dropId in card.DropId)
    {
      RefMonsterDrop refData = RefMonsterDrop.GetRef(dropId);
      if (refData == null) continue;
      for (int i = 0, max = refData.GiveBloodHpPer.Count; i < max; i++)
      {
        DropBloodStruct dropBloodInfo;
        dropBloodInfo = new DropBloodStruct();
        // Thresholds are fractions of max HP in ten-thousandths: 3000 becomes 0.3. The other lists
        // are read at the same index, so each must be at least as long as GiveBloodHpPer.
        dropBloodInfo.GiveBloodHpPer = refData.GiveBloodHpPer[i] / 10000.0f;
        dropBloodInfo.BloodType = refData.BloodType[i];
        dropBloodInfo.BloodHealNum = refData.BloodHealNum[i];
        dropBloodInfo.BloodNum = refData.BloodNum[i];
        dropBloodList.Add(dropBloodInfo);
      }
      for (int i = 0, max = refData.GiveEnergyHpPer.Count; i < max; i++)
      {
        DropEnergyStruct dropEnergyInfo;
        dropEnergyInfo = new DropEnergyStruct();
        dropEnergyInfo.GiveEnergyHpPer = refData.GiveEnergyHpPer[i] / 10000.0f;
        dropEnergyInfo.EnergyType = refData.EnergyType[i];
        dropEnergyInfo.EnergyRecoveryNum = refData.EnergyRecoveryNum[i];
        dropEnergyInfo.EnergyNum = refData.EnergyNum[i];
        dropEnergyList.Add(dropEnergyInfo);
      }
    }
  }
  void InitMonsterType()
  {
    RefCard card = RefCard.GetCardData(cardId);
    if (card == null)
      return;      
    monsterType = card.MonsterType;
  }
  protected override void InitAI()
  {
    ai = new MobAI(this);
  }


  public override void Injured(AttackResultInfo _attackResultInfo, bool isCheckTrigger = true, bool CheckDamageLink = true)
  {
    base.Injured(_attackResultInfo, isCheckTrigger, CheckDamageLink);
    // One heavy hit can release several drops: at 0.25 health left, drops at 0.5 and 0.3 both
    // show.
    float curHpPer = CurHP / MaxHP;
    int maxLoop = dropBloodList.Count;
    // Walking backwards lets Remove take out fired entries without skipping any, and removal keeps
    // each drop from showing twice.
    for (int i = maxLoop - 1; i >= 0; i--)
    {
      DropBloodStruct dropBloodStruct = dropBloodList[i];
      if (dropBloodStruct.GiveBloodHpPer >= curHpPer)
      {
        System.Action bloodHandle = () =>
        {
          // The handle passed with ShowBlood requests this drop's heal amount.
          Req.SendMsg(ReqType.ReqGetBloodHeal, new object[] { dropBloodStruct.BloodHealNum });         
        };
        Send.SendMsg(SendType.ShowBlood, new object[] { sid, dropBloodStruct.BloodNum, position, bloodHandle });
        dropBloodList.Remove(dropBloodStruct);
      }
    }
    int maxLoop2 = dropEnergyList.Count;
    for (int i = maxLoop2 - 1; i >= 0; i--)
    {
      DropEnergyStruct dropEnergyStruct = dropEnergyList[i];
      if (dropEnergyStruct.GiveEnergyHpPer >= curHpPer)
      {
        System.Action energyHandle = () =>
        {
          Req.SendMsg(ReqType.ReqGetEnergyRecovery, new object[] { dropEnergyStruct.EnergyRecoveryNum });
        };
        Send.SendMsg(SendType.ShowEnergy, new object[] { sid, dropEnergyStruct.EnergyNum, position, energyHandle });
        dropEnergyList.Remove(dropEnergyStruct);
      }
    }

  }




}
