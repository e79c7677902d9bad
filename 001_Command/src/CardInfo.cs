/*
 * Holds one card's instance state (ids, level, quality, stars, passive skill levels, rune slots)
 * and derives its combat stats, costs, upgrade checks and sort keys from it. SetData, SetRefData,
 * SetChipData or CloneAll fill the fields. RefreshPassive, RefreshRune and RefreshSuitAttrs then
 * turn those fields into per-BuffType bonus dictionaries, which the Get* stat methods read. Those
 * caches are not rebuilt on their own, so after changing skill levels, runes, quality or equipment
 * the matching Refresh method has to run again. The stat getters add table base values,
 * star-scaled growth, fate bonuses, passive skills, team cheer buffs, equipment, suits, runes and
 * camp skills, choosing the team through GetTeam. Nearly every method reads cardData, so cardData
 * must be set first.
 */
using UnityEngine;
using System.Collections.Generic;

public class CardInfo
{
	/// <summary>
	/// Key for ItemMgr.GetHeroEquip and for team membership lookups; SetRefData resets it to 0.
	/// </summary>
	public int sId = 0;
	/// <summary>
	/// Compared with the local player's id to tell the player's own cards from others' (see
	/// SetData, RefreshExtraEquips, GetEquipedList).
	/// </summary>
	public int cid = 0;
	
	public int exp = 0;
	public int level = 0;
	public int power = 0;
	/// <summary>
	/// Kept at least 1 by SetData; indexes PassiveSkillNum and limits how many quality-up rune sets
	/// count.
	/// </summary>
	public int quality = 0;
	/// <summary>
	/// Runs from cardData.StarLevel[0] (base star) up to StarLevel[1] when that entry exists, as
	/// IsCanStarUp checks.
	/// </summary>
	public int starLevel = 0;
	// HP left in the event tower: the card message's currentHP.
	public long cardHp = 0;
	
	/// <summary>
	/// Table row for this card; almost every getter dereferences it.
	/// </summary>
	public RefCard cardData = null;
	public bool isChipData = false;
	
	
	/// <summary>
	/// Per-slot offset added to the stored skill level by GetSkillLevel; slot 2 with stored level 5
	/// reports 45.
	/// </summary>
	public static int[] skillStartLevel = new int[] {0, 20, 40, 60};
	/// <summary>
	/// passiveCount sizes skillLevel and runeCount sizes equipRuneId; the fixed-index code below
	/// assumes four and five.
	/// </summary>
	public static int passiveCount = 4;
	public static int runeCount = 5;
	
	/// <summary>
	/// References shared with CardTeamMgr, taken in the constructor; GetTeam picks among them.
	/// </summary>
	public CardTeamData normalTeam = null;
	public CardTeamData arenaTeam = null;
	public CardTeamData endlessTeam = null;
	public CardTeamData guildTeam = null;
	
	public string playerName = string.Empty;
	
	/// <summary>
	/// Filled with four zeros so the indexed writes in SetData and SetRefData have slots to write
	/// into.
	/// </summary>
	public List<int> skillLevel = new List<int>(new int[passiveCount]);
	/// <summary>
	/// Five rune slots; 0 marks an empty slot for IsCanQualityUp and GetRuneCost.
	/// </summary>
	public List<int> equipRuneId = new List<int>(new int[runeCount]);
	
	/// <summary>
	/// Filled by RefreshPassive. Fixed values are added as-is; proportion values are in 1/10000
	/// units and are divided by 10000 in the percent getters.
	/// </summary>
	private Dictionary<BuffType, int> passiveFixedValueDic = new Dictionary<BuffType, int>();
	private Dictionary<BuffType, int> passiveProportionDic = new Dictionary<BuffType, int>();
	
	/// <summary>
	/// baseRuneFixedValue holds runes from completed quality-ups and feeds the basic stats;
	/// additionRuneFixedValue holds equipped runes and feeds the flat additions.
	/// </summary>
	private Dictionary<BuffType, int> baseRuneFixedValue = new Dictionary<BuffType, int>();
	private Dictionary<BuffType, int> additionRuneFixedValue = new Dictionary<BuffType, int>();    
	
	/// <summary>
	/// suitAdditionFixedDic is the output of RefreshSuitAttrs. suitEquips maps a suit id to the
	/// equip ids recorded for it, duplicates included; GetSuitEquipedCount counts distinct ids.
	/// </summary>
	private Dictionary<BuffType, int> suitAdditionFixedDic = new Dictionary<BuffType, int>();
	private Dictionary<int, List<int>> suitEquips = new Dictionary<int, List<int>>();
	
	/// <summary>
	/// Highest suit tier announced through onActivitedNewSuitAttr so far. It is assigned only in
	/// AddCardSuitEquip, so a tier is announced only when it beats this one.
	/// </summary>
	private RefSuitAttribute lastSuitAttr = new RefSuitAttribute();
	
	/// <summary>
	/// The constructor replaces this with CardManualMgr's dictionary, which is shared by every
	/// card. It is indexed by cardData.CampType, so that camp needs an entry.
	/// </summary>
	public Dictionary<CampType, CampSkillInfo> campSkillList = new Dictionary<CampType, CampSkillInfo>();
	/// <summary>
	/// Equipment of a card not owned by the local player, set by RefreshExtraEquips and added to
	/// the manager's equipment list in the stat sums.
	/// </summary>
	private List<EquipInfo> extraCardEquip = new List<EquipInfo>();
	
	/// <summary>
	/// Every instance points at the same team objects and camp skill dictionary, so team changes
	/// show up in all cards' stats.
	/// </summary>
	public CardInfo()
	{
		normalTeam = Singleton<CardTeamMgr>.Instance.normalTeam;
		arenaTeam = Singleton<CardTeamMgr>.Instance.arenaTeam;
		endlessTeam = Singleton<CardTeamMgr>.Instance.endlessTeam;
		guildTeam = Singleton<CardTeamMgr>.Instance.guildTeam;
		campSkillList = Singleton<CardManualMgr>.Instance.campSkillList;
	}
	
	/// <summary>
	/// Rebuilds both passive caches, and needs cardData set. Slots used are the quality-unlocked
	/// count capped by the configured skills: with PassiveSkillNum[quality] = 3 and four skill ids,
	/// slots 0 to 2 are added, each at its stored level.
	/// </summary>
	public void RefreshPassive()
	{
		passiveFixedValueDic.Clear();
		passiveProportionDic.Clear();
		
		var passiveSkillCount = GetPassiveSkillCount();
		
		passiveSkillCount = Mathf.Min(passiveSkillCount, cardData.PassiveSkillID.Count);
		for (int i = 0; i < passiveSkillCount; i++)
		{
			RefSkillInfo info = RefSkillInfo.GetRefSkillInfo(cardData.PassiveSkillID[i]);
			if (info != null)
			{
				// An associated skill is added at the same slot level as the skill that points to
				// it.
				RefSkillInfo.AddBirthSkill(info, skillLevel[i], passiveFixedValueDic, passiveProportionDic);
				
				// если технике присвоен id свойства гвардии
				if (info.AssociatedSkillId != 0)
				{
					RefSkillInfo refInfo = RefSkillInfo.GetRefSkillInfo(info.AssociatedSkillId);
					if (refInfo != null)
					{
						RefSkillInfo.AddBirthSkill(refInfo, skillLevel[i], passiveFixedValueDic, passiveProportionDic);
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Rebuilds both rune caches. Each completed quality step adds its rune set. With quality 3 and
	/// a list of 5, maxi = min(6, 3) = 3, so i runs 1 and 2 and uses entries 0 and 1; with quality
	/// 1 nothing is added. Every equipped slot id is then passed on as it is.
	/// </summary>
	public void RefreshRune()
	{
		if (cardData == null) return;
		
		baseRuneFixedValue.Clear();
		additionRuneFixedValue.Clear();
		for(int i = 1, maxi = Mathf.Min(cardData.QualityUpRuneList.Count+1, quality); i < maxi; ++i)
		{
			var qualityUpRuneId = cardData.QualityUpRuneList[i-1];
			var qualityUpRune = RefCardRune.GetRef(qualityUpRuneId);
			if(qualityUpRune == null) continue;

			foreach(var id in qualityUpRune.RuneList)
			{
				RefRune.AddOneRuneValue(id, baseRuneFixedValue);
			}
		}
		
		foreach(var id in equipRuneId)
		{
			RefRune.AddOneRuneValue(id, additionRuneFixedValue);
		}
	}
	
	/// <summary>
	/// A suit tier applies when the distinct pieces equipped reach its EquipedCount, and all
	/// reached tiers stack. For a suit with tiers at 2 and 4 pieces and 3 distinct pieces, only the
	/// 2-piece tier's attributes are added.
	/// </summary>
	public void RefreshSuitAttrs()
	{
		// пересчитать все параметры
		Dictionary<BuffType, int> temporary = new Dictionary<BuffType, int>();
		
		foreach (int suitId in suitEquips.Keys)
		{
			int suitEquipedCount = GetSuitEquipedCount(suitId);
			
			List<RefSuitAttribute> attrList = RefSuitAttribute.GetSuitAttrList(suitId);
			
			foreach (RefSuitAttribute attr in attrList)
			{
				if (suitEquipedCount < attr.EquipedCount) continue; // если собрали не все детали
				
				// AttrType and AttrValue are parallel lists read at the same index.
				for (int i = 0; i < attr.AttrType.Count; i++)
				{
					BuffType type = attr.AttrType[i];
					int value = attr.AttrValue[i];
					
					if (!temporary.ContainsKey(type))
					{
						temporary.Add(type, value);
					}
					else
					{
						temporary[type] += value;
					}
				}
			}
		}
		
		// каст в словарь
		suitAdditionFixedDic.Clear();
		
		foreach (BuffType type in temporary.Keys)
		{
			if (suitAdditionFixedDic.ContainsKey(type))
			{
				suitAdditionFixedDic[type] += temporary[type];
			}
			else
			{
				suitAdditionFixedDic[type] = temporary[type];
			}
		}
	}
	
	/// <summary>
	/// Records the piece, then looks up the tier for the new distinct count. The event fires only
	/// when a listener exists and that tier needs more pieces than the last one announced. Suit
	/// bonuses themselves change only when RefreshSuitAttrs runs.
	/// </summary>
	public void AddCardSuitEquip(int _suitId, int _sId)
	{
		if (!suitEquips.ContainsKey(_suitId))
		{
			suitEquips[_suitId] = new List<int>();
		}
		
		suitEquips[_suitId].Add(_sId);
		
		if (ItemMgr.onActivitedNewSuitAttr != null)
		{
			RefSuitAttribute attr = RefSuitAttribute.GetSuitAttribute(_suitId, GetSuitEquipedCount(_suitId));
			if (attr != null && attr.EquipedCount > lastSuitAttr.EquipedCount)
			{
				lastSuitAttr = attr;
				ItemMgr.onActivitedNewSuitAttr(attr);
			}
		}
	}
	
	/// <summary>
	/// Removes one occurrence of the id and leaves other copies. The bonus cache keeps its old
	/// values until RefreshSuitAttrs runs.
	/// </summary>
	public void RemoveCardSuitEquip(int _suitId, int _refId)
	{
		if (!suitEquips.ContainsKey(_suitId)) return;
		
		int idFindRes = suitEquips[_suitId].IndexOf(_refId);
		
		if (idFindRes != -1)
		{
			suitEquips[_suitId].RemoveAt(idFindRes);
		}
	}
	
	/// <summary>
	/// For another player's card, stores the given list as extraCardEquip. For the local player's
	/// card, ignores the argument and reads the equipment from ItemMgr. Either way it rebuilds
	/// suitEquips from each piece's SuitID and EquipId and recomputes the suit bonuses.
	/// </summary>
	public void RefreshExtraEquips(List<EquipInfo> _equips)
	{		
		if(cid != Singleton<PlayerInforMgr>.Instance.playerInfo.id)
		{
			extraCardEquip = _equips;	
		}
		else
		{
			_equips = Singleton<ItemMgr>.Instance.GetHeroEquip(sId);
		}
		suitEquips.Clear();
		for (int i = 0; i < _equips.Count; i++)
		{
			AddCardSuitEquip(_equips[i].refEquip.SuitID, _equips[i].refEquip.EquipId);
		}
		RefreshSuitAttrs();
	}
	
	/// <summary>
	/// Copies a server card message and clamps skill levels and quality to at least 1. The three
	/// Refresh calls come last because they read skillLevel, quality, equipRuneId and cardData set
	/// above. RefreshSuitAttrs reuses the existing suitEquips, which this method does not rebuild.
	/// </summary>
	public void SetData(core.CardInfo.data _data)
	{
		sId = _data.sId;
		cid = _data.cid;
		// For other players' cards playerName keeps whatever it held before.
		if(cid == Singleton<PlayerInforMgr>.Instance.playerInfo.id)
			playerName = Singleton<PlayerInforMgr>.Instance.playerInfo.name;
		exp = _data.exp;
		level = _data.level;
		power = _data.power;
		skillLevel[0] = Mathf.Max(1, _data.passiveSkillLv_1);
		skillLevel[1] = Mathf.Max(1, _data.passiveSkillLv_2);
		skillLevel[2] = Mathf.Max(1, _data.passiveSkillLv_3);
		skillLevel[3] = Mathf.Max(1, _data.passiveSkillLv_4);
		equipRuneId[0] = _data.rune_1;
		equipRuneId[1] = _data.rune_2;
		equipRuneId[2] = _data.rune_3;
		equipRuneId[3] = _data.rune_4;
		equipRuneId[4] = _data.rune_5;
		quality = Mathf.Max(1, _data.quality);
		starLevel = _data.starLevel;
		cardHp = _data.currentHP;
		
		cardData = RefCard.GetCardData(_data.refId);
		
		RefreshPassive();
		RefreshRune();
		RefreshSuitAttrs();
		
		isChipData = false;
	}
	
	/// <summary>
	/// Builds an unowned preview of a table card: table level, base star, level-1 skills, empty
	/// runes. If the id is unknown, all fields stay as they were. No Refresh method runs, so the
	/// bonus caches keep their earlier contents (empty on a new instance).
	/// </summary>
	public void SetRefData(int _cardId, int _quality = 1)
	{
		RefCard refCard = RefCard.GetCardData(_cardId);
		if (refCard == null) return;
		
		sId = 0;
		cid = (int)Singleton<PlayerInforMgr>.Instance.playerInfo.id;		
		playerName = Singleton<PlayerInforMgr>.Instance.playerInfo.name;
		exp = 0;
		level = refCard.CardLevel;
		power = 0;
		skillLevel[0] = 1;
		skillLevel[1] = 1;
		skillLevel[2] = 1;
		skillLevel[3] = 1;
		equipRuneId[0] = 0;
		equipRuneId[1] = 0;
		equipRuneId[2] = 0;
		equipRuneId[3] = 0;
		equipRuneId[4] = 0;
		quality = _quality;
		starLevel = refCard.StarLevel[0];
		cardData = refCard;
		
		isChipData = false;
	}
	
	/// <summary>
	/// Shows the card a chip refers to at quality 1 and flags it through isChipData; an unknown
	/// chip id changes nothing.
	/// </summary>
	public void SetChipData(int _chipId)
	{
		RefCardChip refCardChip = RefCardChip.GetRefCardChip(_chipId);
		if (refCardChip == null) return;
		
		SetRefData(refCardChip.CardID);
		
		isChipData = true;
	}
	
	/// <summary>
	/// 返回数据浅拷贝
	/// </summary>
	/// <returns></returns>
	public CardInfo Clone()
	{
		// The copy shares the lists and dictionaries with this card, so writing skillLevel or
		// equipRuneId on either one changes both.
		return (CardInfo) this.MemberwiseClone();
	}
	
	/// <summary>
	/// 仅返回等级 技能等级 装备 符文
	/// </summary>
	/// <returns></returns>
	
	public CardInfo CloneAll()
	{
		// Copies values into the new instance's own lists and rebuilds its passive and rune
		// caches. cid, playerName, power, cardHp, suit data and extra equipment are not copied, so
		// the clone's suit bonuses are zero until RefreshExtraEquips or RefreshSuitAttrs runs on
		// it.
		CardInfo card = new CardInfo();
		card.exp = exp;
		card.level = level;
		card.skillLevel[0] = skillLevel[0];
		card.skillLevel[1] = skillLevel[1];
		card.skillLevel[2] = skillLevel[2];
		card.skillLevel[3] = skillLevel[3];
		card.equipRuneId[0] = equipRuneId[0];
		card.equipRuneId[1] = equipRuneId[1];
		card.equipRuneId[2] = equipRuneId[2];
		card.equipRuneId[3] = equipRuneId[3];
		card.equipRuneId[4] = equipRuneId[4];
		card.quality = quality;
		card.sId = sId;
		card.starLevel = starLevel;
		card.cardData = cardData;
		
		card.RefreshPassive();
		card.RefreshRune();
		return card;
	}
	
	/// <summary>
	/// 算升级，突破，装备，光环加成
	/// </summary>
	/// <returns></returns>
	public int GetFixedAdditionHP(TeamType _type)
	{
		// Flat HP bonus: fates that are open for this card with its equipment and the chosen team,
		// then passive fixed values, team cheer, equipment, suit, equipped runes and camp skill.
		// Equipment comes from ItemMgr plus extraCardEquip.
		int result = 0;
		
		List<EquipInfo> equips = Singleton<ItemMgr>.Instance.GetHeroEquip(sId);
		equips.AddRange(extraCardEquip);
		
		for(int i = 0; i != cardData.FateID.Count; ++i)
		{
			RefCardFate fate = RefCardFate.GetCardFate(cardData.FateID[i]);
			if(!fate.FateOpen(sId, equips, GetTeam(_type))) continue;
			result += fate.HPFixed;
		}
		
		result += GetSkillFixedValue(BuffType.MaxHp);
		result += GetTeam(_type).GetCheerBuffFixedValue(BuffType.MaxHp);
		result += GetEquipsAddition(BuffType.MaxHp);
		result += GetEquipSuitAddition(BuffType.MaxHp);  // добавить бонус бонус комплекта
		result += GetRuneAddition(BuffType.MaxHp);
		result += campSkillList[cardData.CampType].GetCampSkillFixedValue(BuffType.MaxHp);
		return result;
	}

	/// <summary>
	/// Sums the ratio sources as integers in 1/10000 units and converts at the end; a total of 1500
	/// returns 0.15.
	/// </summary>
	public float GetPercentAdditionHP(TeamType _type)
	{
		int result = 0;

		List<EquipInfo> equips = Singleton<ItemMgr>.Instance.GetHeroEquip(sId);
		equips.AddRange(extraCardEquip);
		
		for(int i = 0; i != cardData.FateID.Count; ++i)
		{
			RefCardFate fate = RefCardFate.GetCardFate(cardData.FateID[i]);
			if(!fate.FateOpen(sId, equips, GetTeam(_type))) continue;
			result += fate.HPRatio;
		}

		result += GetSkillRatioValue(BuffType.MaxHp);
		result += GetTeam(_type).GetCheerBuffRatioValue(BuffType.MaxHp);
		result += campSkillList[cardData.CampType].GetCampSkillRatioValue(BuffType.MaxHp);
		return result / 10000f;
	}

	/// <summary>
	/// Per-level growth, scaled by the star addition from the base star to the current star.
	/// </summary>
	public float GetGrowthHp()
	{
		return Singleton<GeneralDefine>.Instance.GetStarAddition(cardData.StarLevel[0], starLevel)
				* cardData.GrowMaxHp;
	}

	public float GetBasicHp()
	{
		// Example: MaxHp 1000, growth 50 with star factor 1.2 is 60, times level 10 is 600, plus
		// base rune HP 100 gives 1700.
		return cardData.MaxHp + GetGrowthHp() * level + GetRuneBaseValue(BuffType.MaxHp);
	}
	
	/// <summary>
	/// Flat-only HP with no percent bonus. The team's AdditionHP counts only when that team
	/// contains this card.
	/// </summary>
	public float GetFixedHp(TeamType _type)
	{
		float addition = GetFixedAdditionHP(_type);
		if(GetTeam(_type).IsExistTeamBySid(sId))
		{
			addition += GetTeam(_type).AdditionHP();
		}
		return GetBasicHp() + addition;
	}

	/// <summary>
	/// The percent applies to basic plus flat bonuses; the team bonus is added afterwards and is
	/// not scaled. Basic 1700, flat 300, percent 0.1 and team 50 give 0.1*2000 + 300 + 50 = 550.
	/// </summary>
	public float GetAdditionHp(TeamType _type)
	{
		float addition = GetFixedAdditionHP(_type);
		
		float teamAdditionHp = 0;
		if(GetTeam(_type).IsExistTeamBySid(sId))
		{
			teamAdditionHp += GetTeam(_type).AdditionHP();
		}
		
		return GetPercentAdditionHP(_type) * (GetBasicHp() + addition) + addition + teamAdditionHp;
	}

	/// <summary>
	/// With the example above this is 1700 + 550 = 2250.
	/// </summary>
	public float GetCardHp(TeamType _type)
	{
		return GetBasicHp() + GetAdditionHp(_type);
	}
	
	/// <summary>
	/// Same source order as GetFixedAdditionHP, using the fates' ATKFixed and the Attack buff.
	/// </summary>
	public int GetFixedAdditionATK(TeamType _type)
	{
		var result = 0;

		List<EquipInfo> equips = Singleton<ItemMgr>.Instance.GetHeroEquip(sId);
		equips.AddRange(extraCardEquip);
		
		for(int i = 0; i != cardData.FateID.Count; ++i)
		{
			RefCardFate fate = RefCardFate.GetCardFate(cardData.FateID[i]);
			if(!fate.FateOpen(sId, equips, GetTeam(_type))) continue;
			result += fate.ATKFixed;
		}
		result += GetSkillFixedValue(BuffType.Attack);
		result += GetTeam(_type).GetCheerBuffFixedValue(BuffType.Attack);
		result += GetEquipsAddition(BuffType.Attack);
		
		result += GetEquipSuitAddition(BuffType.Attack); // комплект
		result += GetRuneAddition(BuffType.Attack);
		result += campSkillList[cardData.CampType].GetCampSkillFixedValue(BuffType.Attack);
		return result;
	}

	/// <summary>
	/// Attack ratio in 1/10000 units, built like GetPercentAdditionHP.
	/// </summary>
	public float GetPercentAdditionATK(TeamType _type)
	{
		var result = 0;

		List<EquipInfo> equips = Singleton<ItemMgr>.Instance.GetHeroEquip(sId);
		equips.AddRange(extraCardEquip);
		
		for(int i = 0; i != cardData.FateID.Count; ++i)
		{
			RefCardFate fate = RefCardFate.GetCardFate(cardData.FateID[i]);
			if(!fate.FateOpen(sId, equips, GetTeam(_type))) continue;
			result += fate.ATKRatio;
		}
		result += GetSkillRatioValue(BuffType.Attack);
		result += GetTeam(_type).GetCheerBuffRatioValue(BuffType.Attack);
		result += campSkillList[cardData.CampType].GetCampSkillRatioValue(BuffType.Attack);
		return result / 10000f;
	}

	public float GetGrowthAtk()
	{
		return Singleton<GeneralDefine>.Instance.GetStarAddition(cardData.StarLevel[0], starLevel)
				*cardData.GrowAttack;
	}

	public float GetBasicAtk()
	{
		return cardData.Attack + GetGrowthAtk() * level + GetRuneBaseValue(BuffType.Attack);
	}
	
	/// <summary>
	/// Flat-only attack, with the team bonus only when the team contains this card.
	/// </summary>
	public float GetFixedAtk(TeamType _type)
	{
		float addition = GetFixedAdditionATK(_type);
		if(GetTeam(_type).IsExistTeamBySid(sId))
		{
			addition += GetTeam(_type).AdditionATK();
		}
		return GetBasicAtk() + addition;
	}

	/// <summary>
	/// The percent scales basic plus flat attack; the team AdditionATK is added unscaled.
	/// </summary>
	public float GetAdditionAtk(TeamType _type)
	{
		float addition = GetFixedAdditionATK(_type);
		
		float teamAdditionHp = 0;
		if(GetTeam(_type).IsExistTeamBySid(sId))
		{
			teamAdditionHp += GetTeam(_type).AdditionATK();
		}

		return GetPercentAdditionATK(_type) * (GetBasicAtk() + addition) + addition + teamAdditionHp;
	}

	public float GetCardAtk(TeamType _type)
	{
		return GetBasicAtk() + GetAdditionAtk(_type);
	}
	
	/// <summary>
	/// Same source order as GetFixedAdditionHP, using the fates' DEFFixed and the Defend buff.
	/// </summary>
	public int GetFixedAdditionDEF(TeamType _type)
	{
		var result = 0;

		List<EquipInfo> equips = Singleton<ItemMgr>.Instance.GetHeroEquip(sId);
		equips.AddRange(extraCardEquip);
		
		for(int i = 0; i != cardData.FateID.Count; ++i)
		{
			RefCardFate fate = RefCardFate.GetCardFate(cardData.FateID[i]);
			if(!fate.FateOpen(sId, equips, GetTeam(_type))) continue;
			result += fate.DEFFixed;
		}
		result += GetSkillFixedValue(BuffType.Defend);
		result += GetTeam(_type).GetCheerBuffFixedValue(BuffType.Defend);
		result += GetEquipsAddition(BuffType.Defend);
		
		result += GetEquipSuitAddition(BuffType.Defend); // комплект
		result += GetRuneAddition(BuffType.Defend);
		result += campSkillList[cardData.CampType].GetCampSkillFixedValue(BuffType.Defend);
		return result;
	}

	/// <summary>
	/// Defense ratio in 1/10000 units.
	/// </summary>
	public float GetPercentAdditionDEF(TeamType _type)
	{
		var result = 0;

		List<EquipInfo> equips = Singleton<ItemMgr>.Instance.GetHeroEquip(sId);
		equips.AddRange(extraCardEquip);
		
		for(int i = 0; i != cardData.FateID.Count; ++i)
		{
			RefCardFate fate = RefCardFate.GetCardFate(cardData.FateID[i]);
			if(!fate.FateOpen(sId, equips, GetTeam(_type))) continue;
			result += fate.DEFRatio;
		}
		result += GetSkillRatioValue(BuffType.Defend);
		result += GetTeam(_type).GetCheerBuffRatioValue(BuffType.Defend);
		result += campSkillList[cardData.CampType].GetCampSkillRatioValue(BuffType.Defend);
		return result / 10000f;
	}

	public float GetGrowthDef()
	{
		return Singleton<GeneralDefine>.Instance.GetStarAddition(cardData.StarLevel[0], starLevel)
				* cardData.GrowDefense;
	}

	public float GetBasicDef()
	{
		return cardData.Defense + GetGrowthDef() * level + GetRuneBaseValue(BuffType.Defend);
	}
	
	public float GetFixedDef(TeamType _type)
	{
		float addition = GetFixedAdditionDEF(_type);
		if(GetTeam(_type).IsExistTeamBySid(sId))
		{
			addition += GetTeam(_type).AdditionDEF();
		}
		return GetBasicDef() + addition;
	}

	/// <summary>
	/// Same formula as GetAdditionHp, with AdditionDEF as the unscaled team bonus.
	/// </summary>
	public float GetAdditionDef(TeamType _type)
	{
		float addition = GetFixedAdditionDEF(_type);
		
		float teamAdditionHp = 0;
		if(GetTeam(_type).IsExistTeamBySid(sId))
		{
			teamAdditionHp = GetTeam(_type).AdditionDEF ();
		}

		return GetPercentAdditionDEF(_type) * (GetBasicDef() + addition) + addition + teamAdditionHp;
	}

	public float GetCardDef(TeamType _type)
	{
		return GetBasicDef() + GetAdditionDef(_type);
	}
	
	/// <summary>
	/// Flat crit level: equipment, suit and rune values keyed by CritLevel, plus skill, cheer and
	/// camp fixed values keyed by CritRate.
	/// </summary>
	public int GetAdditionCritLevel(TeamType _type)
	{
		return GetEquipsAddition(BuffType.CritLevel) + GetEquipSuitAddition(BuffType.CritLevel) +  GetRuneAddition(BuffType.CritLevel)
			+GetSkillFixedValue(BuffType.CritRate) + GetTeam(_type).GetCheerBuffFixedValue(BuffType.CritRate) + campSkillList[cardData.CampType].GetCampSkillFixedValue(BuffType.CritRate);
	}
	
	/// <summary>
	/// Crit rate. The quality-up rune CritLevel is turned into rate terms by *100/level, so it
	/// reads level, which sits below that division.
	/// </summary>
	public float GetTotalCrit(TeamType _type)
	{
		return cardData.CritRate + GetRuneBaseValue(BuffType.CritLevel) * 100f / level 
			+ GetSkillRatioValue(BuffType.CritRate) + GetTeam(_type).GetCheerBuffRatioValue(BuffType.CritRate) + campSkillList[cardData.CampType].GetCampSkillRatioValue(BuffType.CritRate);
	}
	
	public int GetCardCritLevel(TeamType _type)
	{
		// Converts rate back to level with *level/100, so a rune base of 10 at level 50 becomes
		// rate 20 and then level 10 again. Rate 30 at level 50 plus 5 flat gives 20, truncated.
		int critLevel = (int)((GetTotalCrit(_type)) * level / 100 + GetAdditionCritLevel(_type));
		return (int)(critLevel);
	}

	/// <summary>
	/// Flat tenacity level, the crit-resist counterpart of GetAdditionCritLevel.
	/// </summary>
	public int GetAdditionTenacityLevel(TeamType _type)
	{
		return GetEquipsAddition(BuffType.CritResistLevel) + GetEquipSuitAddition(BuffType.CritResistLevel) + GetRuneAddition(BuffType.CritResistLevel)
			+GetSkillFixedValue(BuffType.CritResistRate) + GetTeam(_type).GetCheerBuffFixedValue(BuffType.CritResistRate) + campSkillList[cardData.CampType].GetCampSkillFixedValue(BuffType.CritResistRate);
	}
	
	/// <summary>
	/// Tenacity rate, built like GetTotalCrit from CritResistRate and CritResistLevel.
	/// </summary>
	public float GetTotalTenacity(TeamType _type)
	{
		return cardData.CritResistRate + GetRuneBaseValue(BuffType.CritResistLevel) * 100f / level
			+ GetSkillRatioValue(BuffType.CritResistRate) + GetTeam(_type).GetCheerBuffRatioValue(BuffType.CritResistRate) + campSkillList[cardData.CampType].GetCampSkillRatioValue(BuffType.CritResistRate);
	}

	/// <summary>
	/// Same rate-to-level conversion as GetCardCritLevel.
	/// </summary>
	public int GetCardTenacityLevel(TeamType _type)
	{
		int tenacityLevel = (int)(GetTotalTenacity(_type) * level / 100 + GetAdditionTenacityLevel(_type));
		return (int)(tenacityLevel);
	}
	
	/// <summary>
	/// Flat hit level from PercisionLevel and Percision sources.
	/// </summary>
	public int GetAdditionHitLevel(TeamType _type)
	{
		return GetEquipsAddition(BuffType.PercisionLevel) + GetEquipSuitAddition(BuffType.PercisionLevel) + GetRuneAddition(BuffType.PercisionLevel)
			+GetSkillFixedValue(BuffType.Percision) + GetTeam(_type).GetCheerBuffFixedValue(BuffType.Percision) + campSkillList[cardData.CampType].GetCampSkillFixedValue(BuffType.Percision);
	}
	
	/// <summary>
	/// Hit rate, built like GetTotalCrit.
	/// </summary>
	public float GetTotalHit(TeamType _type)
	{
		return cardData.Percision + GetRuneBaseValue(BuffType.PercisionLevel) * 100f / level
			+ GetSkillRatioValue(BuffType.Percision) + GetTeam(_type).GetCheerBuffRatioValue(BuffType.Percision) + campSkillList[cardData.CampType].GetCampSkillRatioValue(BuffType.Percision);
	}

	/// <summary>
	/// rate*level/100 plus flat hit level, truncated to int.
	/// </summary>
	public int GetCardHitLevel(TeamType _type)
	{
		int hitLevel = (int)(GetTotalHit(_type) * level / 100 + GetAdditionHitLevel(_type));
		return (int)(hitLevel);
	}
	
	/// <summary>
	/// Flat dodge level from DodgeLevel and Dodge sources.
	/// </summary>
	public int GetAdditionDodgeLevel(TeamType _type)
	{
		return GetEquipsAddition(BuffType.DodgeLevel) + GetEquipSuitAddition(BuffType.DodgeLevel) + GetRuneAddition(BuffType.DodgeLevel)
			+GetSkillFixedValue(BuffType.Dodge) + GetTeam(_type).GetCheerBuffFixedValue(BuffType.Dodge) + campSkillList[cardData.CampType].GetCampSkillFixedValue(BuffType.Dodge);
	}
	
	/// <summary>
	/// Dodge rate, built like GetTotalCrit.
	/// </summary>
	public float GetTotalDodge(TeamType _type)
	{
		return cardData.Dodge + GetRuneBaseValue(BuffType.DodgeLevel) * 100f / level
			+ GetSkillRatioValue(BuffType.Dodge) + GetTeam(_type).GetCheerBuffRatioValue(BuffType.Dodge) + campSkillList[cardData.CampType].GetCampSkillRatioValue(BuffType.Dodge);
	}

	/// <summary>
	/// Same conversion as GetCardCritLevel for dodge.
	/// </summary>
	public int GetCardDodgeLevel(TeamType _type)
	{
		int result = (int)(GetTotalDodge(_type) * level / 100 + GetAdditionDodgeLevel(_type));
		return (int)(result);
	}
	
	/// <summary>
	/// Flat parry level from ParryLevel and Parry sources.
	/// </summary>
	public int GetAdditionParryLevel(TeamType _type)
	{
		return GetEquipsAddition(BuffType.ParryLevel) + GetEquipSuitAddition(BuffType.ParryLevel) + GetRuneAddition(BuffType.ParryLevel)
			+GetSkillFixedValue(BuffType.Parry) + GetTeam(_type).GetCheerBuffFixedValue(BuffType.Parry) + campSkillList[cardData.CampType].GetCampSkillFixedValue(BuffType.Parry);
	}
	
	/// <summary>
	/// Parry rate, built like GetTotalCrit.
	/// </summary>
	public float GetTotalParry(TeamType _type)
	{
		return cardData.Parry + GetRuneBaseValue(BuffType.ParryLevel) * 100f / level 
			+ GetSkillRatioValue(BuffType.Parry) + GetTeam(_type).GetCheerBuffRatioValue(BuffType.Parry) + campSkillList[cardData.CampType].GetCampSkillRatioValue(BuffType.Parry);
	}

	/// <summary>
	/// Same conversion as GetCardCritLevel for parry.
	/// </summary>
	public int GetCardParryLevel(TeamType _type)
	{
		int parryLevel = (int)(GetTotalParry(_type) * level / 100 + GetAdditionParryLevel(_type));
		return (int)(parryLevel);
	}

	/// <summary>
	/// Flat penetrate level from the BreakParryLevel and BreakParry sources.
	/// </summary>
	public int GetAdditionPenetrateLevel(TeamType _type)
	{
		return GetEquipsAddition(BuffType.BreakParryLevel) + GetEquipSuitAddition(BuffType.BreakParryLevel) + GetRuneAddition(BuffType.BreakParryLevel)
			+GetSkillFixedValue(BuffType.BreakParry) + GetTeam(_type).GetCheerBuffFixedValue(BuffType.BreakParry) + campSkillList[cardData.CampType].GetCampSkillFixedValue(BuffType.BreakParry);
	}
	
	/// <summary>
	/// Penetrate rate, built like GetTotalCrit from BreakParry values.
	/// </summary>
	public float GetTotalPenetrate(TeamType _type)
	{
		return cardData.BreakParry + GetRuneBaseValue(BuffType.BreakParryLevel)  * 100f / level
			+ GetSkillRatioValue(BuffType.BreakParry) + GetTeam(_type).GetCheerBuffRatioValue(BuffType.BreakParry) + campSkillList[cardData.CampType].GetCampSkillRatioValue(BuffType.BreakParry);
	}

	/// <summary>
	/// Same conversion as GetCardCritLevel for penetrate.
	/// </summary>
	public int GetCardPenetrateLevel(TeamType _type)
	{
		int penetrateLevel = (int)(GetTotalPenetrate(_type) * level / 100 + GetAdditionPenetrateLevel(_type));
		return (int)(penetrateLevel);
	}
	
	/// <summary>
	/// Returns the raw camp ratio without dividing by 10000; GetCardDefensePer works the same way.
	/// </summary>
	public int GetCardDamagePer()
	{
		return campSkillList[cardData.CampType].GetCampSkillRatioValue(BuffType.DamagePer);
	}
	
	public int GetCardDefensePer()
	{
		return campSkillList[cardData.CampType].GetCampSkillRatioValue(BuffType.DefensePer);
	}
	
	/// <summary>
	/// Adds each piece's fixed value for the buff over the ItemMgr equipment plus extraCardEquip.
	/// </summary>
	public int GetEquipsAddition(BuffType _type)
	{
		int value = 0;
		List<EquipInfo> infoList = Singleton<ItemMgr>.Instance.GetHeroEquip(sId);
		infoList.AddRange(extraCardEquip);
		
		foreach (EquipInfo info in infoList)
		{
			value += info.GetFixedAddition(_type);
		}
		
		return value;
	}

	/// <summary>
	/// A buff missing from the cache gives 0, as in the four cache getters below.
	/// </summary>
	public int GetEquipSuitAddition(BuffType _type)
	{
		int value = 0;
		suitAdditionFixedDic.TryGetValue(_type, out value);
		return value;
	}

	public int GetRuneAddition(BuffType _type)
	{
		int value = 0;
		additionRuneFixedValue.TryGetValue(_type, out value);
		return value;
	}
	
	public int GetRuneBaseValue(BuffType _type)
	{
		int value = 0;
		baseRuneFixedValue.TryGetValue(_type, out value);
		return value;
	}
	
	public int GetSkillFixedValue(BuffType _type)
	{
		int value = 0;
		passiveFixedValueDic.TryGetValue(_type, out value);
		return value;
	}

	
	public int GetSkillRatioValue(BuffType _type)
	{
		int value = 0;
		passiveProportionDic.TryGetValue(_type, out value);
		return value;
	}
	
	/// <summary>
	/// Needs all five rune slots filled and quality below the number of quality-up rune sets; with
	/// 5 sets, quality 5 is the maximum. When pop is true, the failure reason is shown.
	/// </summary>
	public bool IsCanQualityUp(bool pop=false)
	{
		for (int i = 0; i < equipRuneId.Count; i++)
		{
			if (equipRuneId[i] == 0)
			{
				if (pop)
				{
					GameMessage.ShowMessage("QualityUpLimit");
				}
				return false;
			}
		}
		
		if (quality >= cardData.QualityUpRuneList.Count)
		{
			if (pop)
			{
				GameMessage.ShowMessage("QualityUpMax");
			}
			return false;
		}
		return true;
	}
	
	/// <summary>
	/// Checks in order: star cap (StarLevel[1], or 1 when only one entry exists), gold, each
	/// required item, and spare copies of the same card. A failure returns false at the first check
	/// that fails.
	/// </summary>
	public bool IsCanStarUp(bool pop=false)
	{
		int maxStarLevel = (cardData.StarLevel.Count >= 2)? cardData.StarLevel[1] : 1;
		
		if (starLevel >= maxStarLevel)
		{
			if (pop)
			{
				GameMessage.ShowMessage("$Win_CardDetail_MaxStar");
			}
			return false;
		}
		
		RefStarLvlUpInfo starLvlUpInfo = RefStarLvlUpInfo.GetUpgradeInfo(cardData.StarLevel[0], starLevel);
		if (!ItemMgr.CheckItemCount(PrizeType.Gold, starLvlUpInfo.GoldExpense, 0, pop))
			return false;
		for (int i = 0; i < starLvlUpInfo.UseItemList.Count; i++)
		{
			RefItem refItem = RefItem.GetRefItem(starLvlUpInfo.UseItemList[i]);
			if (!ItemMgr.CheckItemCount(PrizeType.Item, starLvlUpInfo.ItemCountList[i], refItem.ID, pop))
				return false;
		}
		
		// Spare copies exclude this card and any card that PredicateCard protects.
		List<CardInfo> cardList = Singleton<CardListMgr>.Instance.GetRefIDList(cardData.ID);
		cardList.Remove(this);
		cardList.RemoveAll(PredicateCard);
		if (cardList.Count < starLvlUpInfo.CardExpense)
		{
			if (pop)
			{
				RefUniformItem uniformItem = RefUniformItem.GetRef(PrizeType.Card, cardData.ID);
				string dungeonName = string.Empty;
				EventDelegate.Callback onOk = null;
				// When copies are short, the prompt names the first produce source of the card and
				// opens it on OK; with no source, or an unlisted type, it points to divination.
				if (uniformItem != null && uniformItem.ProduceIdList.Count > 0)
				{
					RefProduce refProduce = RefProduce.GetRef(uniformItem.ProduceIdList[0]);
					switch (refProduce.DungeonType)
					{
						case DungeonType.Normal:
							dungeonName = GameMessage.GetLang("NormalLevel");
							onOk = delegate() {
								DefaultOpen.OpenLevelPrepareWindow(refProduce.ID);
							};
							break;
						case DungeonType.Arena:
							dungeonName = GameMessage.GetLang("Arena");
							onOk = DefaultOpen.OpenPvpWindow;
							break;
						case DungeonType.Boss:
							dungeonName = GameMessage.GetLang("BossRush");
							onOk = DefaultOpen.OpenBossLevelWindow;
							break;
						case DungeonType.Trail:
							dungeonName = GameMessage.GetLang("Trail");
							onOk = DefaultOpen.OpenTrialWindow;
							break;
						case DungeonType.Endless:
							dungeonName = GameMessage.GetLang("Endless");
							onOk = DefaultOpen.OpenClimbTowerWindow;
							break;
						case DungeonType.WorldBoss:
							dungeonName = GameMessage.GetLang("WorldBoss");
							onOk = DefaultOpen.OpenWorldBossWindow;
							break;
						case DungeonType.Divination:
							dungeonName = GameMessage.GetLang("Augury");
							onOk = DefaultOpen.OpenDivinationWindow;
							break;
						case DungeonType.Shop:
							dungeonName = GameMessage.GetLang("Shop");
							onOk = DefaultOpen.OpenMarketShopWindow;
							break;
						case DungeonType.GuildShop:
							dungeonName = GameMessage.GetLang("ShopName_GuildStore");
							onOk = DefaultOpen.OpenGuildShopWindow;
							break;
						default:
							dungeonName = GameMessage.GetLang("Augury");
							onOk = DefaultOpen.OpenDivinationWindow;
							break;
					}
				}
				else
				{
					dungeonName = GameMessage.GetLang("Augury");
					onOk = DefaultOpen.OpenDivinationWindow;
				}				
				BaseWindowWrapper<SystemPromptWindow>.instance.OpenAndShowTooltip(GameMessage.GetLang("CardIsNotEnoughOrToGet", dungeonName),
					GameMessage.GetLang("Cancel"), GameMessage.GetLang("OK"), UnityEngine.UnityEngineExtends.DoNothing, onOk);
			}
			return false;
		}
		
		return true;
	}
	
	public bool IsCanEquipRune()
	{
		return Singleton<ItemMgr>.Instance.HasRuneToHero(this);
	}
	
	/// <summary>
	/// Returns the first slot that has a configured skill, is unlocked by quality, sits below the
	/// card level in offset terms, and can be paid for in gold and skill points; returns -1 if no
	/// slot qualifies.
	/// </summary>
	public int SkillCanUpIndex()
	{
		int passiveSkillCount = GetPassiveSkillCount();
		for (int i = 0; i < 4; i++)
		{
			if (i + 1 > cardData.PassiveSkillID.Count) break;
			
			RefSkillInfo info = RefSkillInfo.GetRefSkillInfo(cardData.PassiveSkillID[i]);

			if (info == null) continue;
		
			if (passiveSkillCount < i + 1) continue;
		
			int skillLv = GetSkillLevel(i);
			
			//技能升级所需技能点 和 金币消耗是否满足要求
			if (skillLv < level 
				&& ItemMgr.CheckItemCount(PrizeType.Gold, info.GetUpgradeCost(skillLv), 0, false) 
				&& Singleton<PlayerInforMgr>.Instance.CheckCurrency(PrizeType.SkillPoint, Singleton<GeneralDefine>.Instance.UpgradeSkillSPCost, false))
			{
				return i;
			}
		}
		
		return -1;
	}
	
	/// <summary>
	/// Stored level plus the slot offset; slot 1 stored at 3 reports 23.
	/// </summary>
	public int GetSkillLevel(int _index)
	{
		return skillLevel[_index] + skillStartLevel[_index];
	}
	
	/// <summary>
	/// Unlocked slot count from PassiveSkillNum indexed by quality; a quality at or past the table
	/// length gives 4.
	/// </summary>
	public int GetPassiveSkillCount()
	{
		if (quality >= Singleton<GeneralDefine>.Instance.PassiveSkillNum.Length)
			return 4;
		return Singleton<GeneralDefine>.Instance.PassiveSkillNum[quality];
	}
	
	public bool IsCanWearEquipment()
	{
		return level >= Singleton<GeneralDefine>.Instance.CardEquipLvLimit;
	}

	/// <summary>
	/// Also shown when the card is below the equip level but already wears equipment.
	/// </summary>
	public bool IsShowInEquipWnd()
	{
		List<EquipInfo> infoList = Singleton<ItemMgr>.Instance.GetHeroEquip(sId);
		return IsCanWearEquipment() || infoList.Count > 0;
	}
	
	/// <summary>
	/// Own cards, and cards with cid 0, use ItemMgr's list for sId; other cards get a new list
	/// holding extraCardEquip.
	/// </summary>
	public List<EquipInfo> GetEquipedList()
	{
		List<EquipInfo> equips = new List<EquipInfo>();
		
		if(cid == 0 || cid == Singleton<PlayerInforMgr>.Instance.playerInfo.id)
		{
			equips = Singleton<ItemMgr>.Instance.GetHeroEquip(sId);
		}
		else
		{
			equips.AddRange(extraCardEquip);
		}
		
		return equips;
	}
	
	/// <summary>
	/// Matches on the equip table id, not the instance.
	/// </summary>
	public bool IsEquiped(int equipId)
	{
		var equips = GetEquipedList();
		
		foreach(var equip in equips)
		{
			if(equip.refEquip.EquipId == equipId)
			{
				return true;
			}
		}
		
		return false;
	}

	
	/// <summary>
	/// Uses only the first listed tier's piece count as the threshold. An empty tier list leaves it
	/// at 0, so the result is true.
	/// </summary>
	public bool IsEnoughSuit(int _suidId)
	{
		int equipCount = 0;
		List<RefSuitAttribute> attrList = RefSuitAttribute.GetSuitAttrList(_suidId);
		
		foreach (RefSuitAttribute attr in attrList)
		{
			equipCount = attr.EquipedCount;
			break;
		}
		
		return GetSuitEquipedCount(_suidId) >= equipCount;
	}
	
	/// <summary>
	/// Counts distinct equip ids; recorded ids [7, 7, 9] give 2.
	/// </summary>
	public int GetSuitEquipedCount(int suitId)
	{
		int idx = 0;
        if(!suitEquips.ContainsKey(suitId)){
            return idx;
        }
		List<int> SuitInfo = suitEquips[suitId];
		List<int> suitRecod = new List<int>();
		for(int i = 0; i < SuitInfo.Count; ++i)
		{
			if(suitRecod.Contains(SuitInfo[i])) continue;
			suitRecod.Add(SuitInfo[i]);
		}
		idx = suitRecod.Count;
		return idx;
	}
	
	
	
	/// <summary>
	/// Weighted sum of the final stats with GeneralDefine factors, truncated to int; every term is
	/// recomputed for the given team.
	/// </summary>
	public int GetCardPower(TeamType _type)
	{
		return (int)(Singleton<GeneralDefine>.Instance.AtkPowerFactor * GetCardAtk(_type)
				+ Singleton<GeneralDefine>.Instance.DefPowerFactor * GetCardDef(_type)
				+ Singleton<GeneralDefine>.Instance.HpPowerFactor * GetCardHp(_type)
				+ Singleton<GeneralDefine>.Instance.DodgePowerFactor * GetCardDodgeLevel(_type)
				+ Singleton<GeneralDefine>.Instance.HitPowerFactor * GetCardHitLevel(_type)
				+ Singleton<GeneralDefine>.Instance.CritPowerFactor * GetCardCritLevel(_type)
				+ Singleton<GeneralDefine>.Instance.TenacityPowerFactor * GetCardTenacityLevel(_type)
				+ Singleton<GeneralDefine>.Instance.ParryPowerFactor * GetCardParryLevel(_type)
				+ Singleton<GeneralDefine>.Instance.BreakParryPowerFactor * GetCardPenetrateLevel(_type));
	}
	
	/// <summary>
	/// Experience needed to reach the current level plus experience earned within it.
	/// </summary>
	public int GetTotalExp()
	{
		return RefCardExp.GetTotalExp(level) + exp;
	}
	
	/// <summary>
	/// 吞噬该卡后，会获得的经验卡经验， 公式：获得经验卡经验 = 卡本身可提供经验 + 总经验 * 吞噬加成
	/// </summary>
	/// <returns></returns>
	public int GetSpendExp()
	{
		return (int)(cardData.CardExp + GetTotalExp() * Singleton<GeneralDefine>.Instance.EatCardExpFactor);
	}
	
	/// <summary>
	/// 武将排序
	/// </summary>
	/// <returns></returns>
	public string SortCardName(TeamType _type)
	{
		var result = Singleton<CardTeamMgr>.Instance.GetTeam(_type).GetCardIndex(sId).ToString("D2")
			+ (System.Int32.MaxValue - quality).ToString("D2")
			+ (System.Int32.MaxValue - starLevel).ToString("D2")
			+ (System.Int32.MaxValue - level).ToString("D4")
			+ (System.Int32.MaxValue - cardData.ID).ToString("D8");
		return result;
	}
	
	/// <summary>
	/// Key for cards to consume: higher normal-team index first, then lower quality and star, then
	/// higher level.
	/// </summary>
	public string GetSpendSortName()
	{
        string result = (System.Int32.MaxValue - Singleton<CardTeamMgr>.Instance.normalTeam.GetCardIndex(sId)).ToString("D4")
			+ quality.ToString("D4")
			+ starLevel.ToString("D4")
			+ (System.Int32.MaxValue - level).ToString("D15");
        return result;
	}

	/// <summary>
	/// True once total experience is one short of the total needed for team level + 1, so a card's
	/// level is capped by the team level.
	/// </summary>
	public bool CheckUpgradeMax()
	{
		// 达到武将美剧最大经验
		return GetTotalExp() >= RefCardExp.GetTotalExp(Singleton<PlayerInforMgr>.Instance.playerInfo.teamLevel + 1) - 1;
	}

	/// <summary>
	/// Uses the same quality-step range as RefreshRune, plus every non-empty equipped slot; ids can
	/// repeat.
	/// </summary>
	public List<int> GetRuneCost()
	{
		// 重铸需要卡牌的升级符文，加圣符消耗的碎片
		List<int> result = new List<int>();

		// 升级符文
		for(int i = 1, maxi = Mathf.Min(cardData.QualityUpRuneList.Count+1, quality); i < maxi; ++i)
		{
			var qualityUpRuneId = cardData.QualityUpRuneList[i-1];
			var qualityUpRune = RefCardRune.GetRef(qualityUpRuneId);
			if(qualityUpRune == null) continue;
			result.AddRange(qualityUpRune.RuneList);
		}

		// 圣符
		for(int i = 0; i < equipRuneId.Count; ++i)
		{
			if(equipRuneId[i] == 0) continue;
			result.Add(equipRuneId[i]);
		}

		return result;
	}

	/// <summary>
	/// Adds item counts for every star step from the base star up to the current one; base 1 at
	/// star 3 counts steps 1 and 2. Awakened cards also add the stones from the connected card's
	/// awaken entry, if it exists.
	/// </summary>
	public int GetEvolveStoneCost()
	{
		// 重置星级所需进化石
		int evolveStoneCount = 0;
		
		for(int i = cardData.StarLevel[0]; i < starLevel; ++i)
		{
			for(int j = 0; j < RefStarLvlUpInfo.GetUpgradeInfo(cardData.StarLevel[0], i).UseItemList.Count; ++j)
			{
				evolveStoneCount += RefStarLvlUpInfo.GetUpgradeInfo(cardData.StarLevel[0], i).ItemCountList[j];	
			}
		}
		
		if(cardData.IsAwaken)
		{
			RefCard card = RefCard.GetCardData(cardData.ConnectionID);
			if(card == null) return evolveStoneCount;
			RefQualityUpInfo qualityUpInfo = RefQualityUpInfo.GetQualityUpInfo(card.AwakenID);
			if(qualityUpInfo != null) evolveStoneCount += qualityUpInfo.EvolutionStoneCount;
			
		}
		
		return evolveStoneCount;
	}
	/// <summary>
	/// 返回所用技能一共花费的升级金币数
	/// </summary>
	/// <returns></returns>
	public int GetTotalUpgradeSkillCostGold()
	{
		int result = 0;

		for(int i = 0; i < CardInfo.passiveCount; ++i)
		{
			var skillId = cardData.PassiveSkillID[i];
			var skillInfo = RefSkillInfo.GetRefSkillInfo(skillId);
			if(skillInfo == null) continue;
			for(int j = 1; j < this.skillLevel[i]; ++j)
			{
				result += skillInfo.GetUpgradeCost(j);
			}
		}

		return result;
	}
	
	/// <summary>
	/// Orders by the normal-team sort key.
	/// </summary>
	public static int CompareCard(CardInfo c1, CardInfo c2)
	{
		return string.Compare(c1.SortCardName(TeamType.Normal), c2.SortCardName(TeamType.Normal));
	}
	
	/// <summary>
	/// Sorts by the stored power field, highest first.
	/// </summary>
	public static int ComparePower(CardInfo c1, CardInfo c2)
	{
		return c2.power.CompareTo(c1.power);
	}
	
	public static int CompareSpendCard(CardInfo c1, CardInfo c2)
	{
		return string.Compare(c1.GetSpendSortName(), c2.GetSpendSortName());
	}
	
	/// <summary>
	/// 回收回城界面，回收10星内卡牌之前的排序
	/// </summary>
	/// <param name='c1'>
	/// C1.
	/// </param>
	/// <param name='c2'>
	/// C2.
	/// </param>
	public static int Sort_Recyle_Sell(CardInfo c1, CardInfo c2)
	{
		int result = c1.starLevel.CompareTo(c2.starLevel);
		if(result == 0)
		{
			result = c1.GetCardPower(TeamType.Normal).CompareTo(c2.GetCardPower(TeamType.Normal));
			if(result == 0)
			{
				result = c1.cardData.ID.CompareTo(c2.cardData.ID);
			}
		}
		return result;
	}
	
	/// <summary>
	/// 回收回城界面，回收熔炼卡牌之前的排序
	/// </summary>
	/// <param name='x'>
	/// C1.
	/// </param>
	/// <param name='y'>
	/// C2.
	/// </param>
	public static int SordCard_Recyle_Melt(CardInfo x, CardInfo y)
	{
		int result = x.quality.CompareTo(y.quality);
		
		if(result == 0)
		{
			result = x.starLevel.CompareTo(y.starLevel);
			
			if(result == 0)
			{
				result = x.GetCardPower(TeamType.Normal).CompareTo(y.GetCardPower(TeamType.Normal));
				
				if(result == 0)
				{
					result = x.cardData.ID.CompareTo(y.cardData.ID);
				}
			}
		}
		return result;
	}

	/// <summary>
	/// True means the card is kept from being consumed: the starting card, any card in a team, or
	/// one raised above level, quality or base star 1.
	/// </summary>
	public static bool PredicateCard(CardInfo _card)
	{
		return _card.sId == Singleton<PlayerInforMgr>.Instance.playerInfo.initCardSid ||
				Singleton<CardTeamMgr>.Instance.IsExistTeamBySid(_card.sId) ||
				_card.level > 1 || _card.quality > 1 || _card.starLevel > _card.cardData.StarLevel[0];
	}

	/// <summary>
	/// The tower cases read GuildTDMgr's temporary team array by index. Unknown types get a new
	/// empty CardTeamData on each call.
	/// </summary>
	public CardTeamData GetTeam(TeamType _type)
	{		
		switch(_type)
		{
		case TeamType.Normal:
			return normalTeam;
		case TeamType.Arena:
			return arenaTeam;
		case TeamType.EndLess:	
			return endlessTeam;
		case TeamType.Guild:
			return guildTeam;
		case TeamType.TDTower_1:
			return Singleton<GuildTDMgr>.Instance.teamDatas_Temp[0];
		case TeamType.TDTower_2:
			return Singleton<GuildTDMgr>.Instance.teamDatas_Temp[1];
		case TeamType.TDTower_3:
			return Singleton<GuildTDMgr>.Instance.teamDatas_Temp[2];
		default:
			break;
		}
		
		return new CardTeamData();
	}
}
