/*
 * Guild level rule window with no behaviour beyond its base wrapper.
 */
using UnityEngine;
public class GuildLevelRuleWindow : BaseWindowWrapper<GuildLevelRuleWindow>
{
    public GuildLevelRuleWindow()
    {

    }
}
