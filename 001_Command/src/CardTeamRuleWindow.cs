/*
 * Declares a window type with no behaviour beyond its base wrapper.
 */
using UnityEngine;
using core;

public class CardTeamRuleWindow : BaseWindowWrapper<CardTeamRuleWindow>
{

}
