/*
 * Caches layer indices and one-bit masks for the project's named layers, plus two combined masks.
 * The static constructor computes all of them once, before the first use of any member.
 * SetMaskLayer assigns a layer index to a whole object hierarchy.
 */
using UnityEngine;

public static class Layer
{
    /// <summary>
    /// 场景中的地板层
    /// </summary>
    public readonly static int Ground;
    public readonly static int GroundMask;
    /// <summary>
    /// 场景默认层
    /// </summary>
    public readonly static int Default;
    /// <summary>
    /// 金币所在层
    /// </summary>
    public readonly static int Gold;
    /// <summary>
    /// 场景默认层掩码
    /// </summary>
    public readonly static int DefaultMask;
    public readonly static int DecorationMask;
    /// <summary>
    /// 队友在的层，会碰撞怪物
    /// </summary>
    public readonly static int TeamMember;
    public readonly static int TeamMemberMask;
    /// <summary>
    /// 怪物在的层，会碰撞队友
    /// </summary>
    public readonly static int MobLayer;
    public readonly static int MobLayerMask;
    public readonly static int PreviewLayer;
    public readonly static int PreviewLayerMask;
    public readonly static int NGUIGuideLayer;
    public readonly static int NGUIGuideLayerMask;
    public readonly static int NGUILayer;
    public readonly static int NGUILayerMask;
    public readonly static int InteractiveLayerMask;

    public readonly static int MotionBlurMask;

    /// <summary>
    /// NameToLayer gives -1 for a name that is not defined in the layer settings. C# masks the
    /// shift count to five bits, so that mask becomes 1 &lt;&lt; 31 = int.MinValue.
    /// </summary>
    static Layer()
    {
        Ground = LayerMask.NameToLayer("Ground");
        // Each mask sets the single bit at the layer index. For example, Ground on layer 8 gives 1
        // << 8 = 256.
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

        // The combined masks OR the single bits together. For example, Ground on 8 and Mob on 9
        // give 256 | 512 = 768.
        InteractiveLayerMask = (GroundMask | MobLayerMask);
        MotionBlurMask = (DefaultMask | GroundMask | MobLayerMask | TeamMemberMask);
    }

    /// <summary>
    /// _layer is a layer index such as Ground, not a mask, because it is assigned directly to
    /// GameObject.layer. It is applied to the object and then, depth-first, to every descendant.
    /// </summary>
    public static void SetMaskLayer(GameObject _obj, int _layer)
    {
        _obj.layer = _layer;
        int childCount = _obj.transform.childCount;
        for (int i = 0; i < childCount; i++)
        {
            SetMaskLayer(_obj.transform.GetChild(i).gameObject, _layer);
        }
    }
}
