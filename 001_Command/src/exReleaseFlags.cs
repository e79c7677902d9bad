/*
 * Short constant aliases for two Unity HideFlags values.
 */
using UnityEngine;

internal class exReleaseFlags
{
    public const HideFlags hideAndDontSave = HideFlags.HideAndDontSave;
    public const HideFlags notEditable = HideFlags.NotEditable;
};
