/*
 * Holds a guild's id, name, icon and rank; Sort orders guilds by ascending rank.
 */
using RenreVio;
using UnityEngine;
using c2g;
using System;

public class Guild
{
    public int sid;
    public string name = string.Empty;
    public int icon;
    public int rank;

    public Guild()
    {

    }

    public static int Sort(Guild c1, Guild c2)
    {
        return c1.rank.CompareTo(c2.rank);
    }
}
