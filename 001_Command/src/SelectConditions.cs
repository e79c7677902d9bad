/*
 * Selection rules, mostly in Min/Max pairs: None is 0, HatredMax 16 and Random 17.
 */
using System;

public enum SelectConditions
{
	None,
	Attacker,
	MaxHpMin,
	MaxHpMax,
	HpMin,
	HpMax,
	HpPerMin,
	HpPerMax,
	EnergyMin,
	EnergyMax,
	AttackMin,
	AttackMax,
	DefendMin,
	DefendMax,
	DistanceMin,
	DistanceMax,
	HatredMax,
	Random
}
