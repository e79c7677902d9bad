/*
 * Resolves named Unity layers to indices and single-bit masks once, in the static constructor that
 * runs on first use of the class, and ORs some of those masks into combined masks. SetMaskLayer
 * applies one layer to an object and to its whole child hierarchy.
 */
using UnityEngine;

/// <summary>
/// 层与层掩码
/// </summary>
public static class Layer
{
    public static readonly int Ground;
    public static readonly int GroundMask;
    public static readonly int Default;
    public static readonly int Gold;
    public static readonly int DefaultMask;
    public static readonly int DecorationMask;
    public static readonly int TeamMember;
    public static readonly int TeamMemberMask;
    public static readonly int MobLayer;
    public static readonly int MobLayerMask;
    public static readonly int PreviewLayer;
    public static readonly int PreviewLayerMask;
    public static readonly int NGUIGuideLayer;
    public static readonly int NGUIGuideLayerMask;
    public static readonly int NGUILayer;
    public static readonly int NGUILayerMask;
    public static readonly int InteractiveLayerMask;
    public static readonly int MotionBlurMask;

    /// <summary>
    /// LayerMask.NameToLayer returns -1 for a name missing from the project's layer settings. A C#
    /// int shift uses only the low five bits of the count, so 1 &lt;&lt; -1 yields 1 &lt;&lt; 31,
    /// not 0.
    /// </summary>
    static Layer()
    {
        Ground = LayerMask.NameToLayer("Ground");
        GroundMask = 1 << Ground;
        Default = LayerMask.NameToLayer("Default");
        Gold = LayerMask.NameToLayer("Gold");
        DefaultMask = 1 << LayerMask.NameToLayer("Default");
        DecorationMask = 1 << LayerMask.NameToLayer("Decoration");
        TeamMember = LayerMask.NameToLayer("TeamMember");
        TeamMemberMask = 1 << TeamMember;
        MobLayer = LayerMask.NameToLayer("Mob");
        MobLayerMask = 1 << MobLayer;
        PreviewLayer = LayerMask.NameToLayer("ModelPreview");
        PreviewLayerMask = 1 << PreviewLayer;
        NGUIGuideLayer = LayerMask.NameToLayer("NGUIClose");
        NGUIGuideLayerMask = 1 << NGUIGuideLayer;
        NGUILayer = LayerMask.NameToLayer("NGUI");
        NGUILayerMask = 1 << NGUILayer;
        // Example: with Ground at layer 8 and Mob at layer 9, this is 256 | 512 = 768.
        InteractiveLayerMask = GroundMask | MobLayerMask;
        MotionBlurMask = DefaultMask | GroundMask | MobLayerMask | TeamMemberMask;
    }

    /// <summary>
    /// 设置物体及其所有子物体的层
    /// </summary>
    public static void SetMaskLayer(GameObject _obj, int _layer)
    {
        // Recurses depth-first through every descendant, one call per object, setting the parent
        // before its children.
        _obj.layer = _layer;
        int childCount = _obj.transform.childCount;
        for (int i = 0; i < childCount; i++)
        {
            SetMaskLayer(_obj.transform.GetChild(i).gameObject, _layer);
        }
    }
}
