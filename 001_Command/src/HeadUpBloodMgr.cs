/*
 * Singleton front end that turns combat events into pooled HeadUpBlood labels. Each public creator
 * returns null for a null actor and picks a LabelType, using the self variant when the actor's
 * group is Attacker and the enemy variant otherwise. It then hands the text to
 * OutputDamageFromNGUI, which takes a label from the WidgetPool through UI3DWidgetManager, anchors
 * it to the actor and applies the stored display toggle. Recycle, ToggleBloodDisplay and
 * ClearAllBloodLabel forward to that same pool.
 */
using UnityEngine;

public class HeadUpBloodMgr : Singleton<HeadUpBloodMgr>
{
    private GameObject prefab;
    private WidgetPool<HeadUpBlood> bloodLabelPool = new WidgetPool<HeadUpBlood>(10);
    /// <summary>
    /// Defaults to true, so labels are shown until ToggleBloodDisplay(false) is called.
    /// </summary>
    private bool toggle = true;

    public static HeadUpBlood DodgeDamage(BaseObject _actor)
    { 
        if (null == _actor) { return null; }
        // Empty text makes the label show only the type word.
        return OutputDamageFromNGUI(string.Empty, _actor, LabelType.Type_Dodge);
    }

    public static HeadUpBlood ImmuneDamage(BaseObject _actor)
    {
        if (null == _actor) { return null; }
        return OutputDamageFromNGUI(string.Empty, _actor, LabelType.Type_Immune);
    }

    public static HeadUpBlood ParryDamage(int _damage, BaseObject _actor)
    {
        if (null == _actor) { return null; }
        LabelType type = _actor.groupType == FightGroupType.Attacker ? LabelType.Type_ParrySelf : LabelType.Type_ParryEnemy;
        return OutputDamageFromNGUI(_damage.ToString(), _actor, type);
    }

    public static HeadUpBlood Damage(int _damage, BaseObject _actor)
    {
        if (null == _actor) { return null; }
        // E.g. Damage(45, attacker) ends as the text "-m2p_4m2p_5"; for any other group it is
        // "p2m_4p2m_5" with no sign.
        LabelType type = _actor.groupType == FightGroupType.Attacker ? LabelType.Type_DropBlood : LabelType.Type_EnemyDropBlood;
        return OutputDamageFromNGUI(_damage.ToString(), _actor, type);
    }

    public static HeadUpBlood AddBlood(int _damage, BaseObject _actor)
    {
        if (null == _actor) { return null; }
        return OutputDamageFromNGUI(_damage.ToString(), _actor, LabelType.Type_AddBlood);
    }

    public static HeadUpBlood CritDamage(int _damage, BaseObject _actor)
    {
        if (null == _actor) { return null; }
        return OutputDamageFromNGUI(_damage.ToString(), _actor, LabelType.Type_Crit);
    }

    public static HeadUpBlood RestraintDamage(int _damage, BaseObject _actor)
    {
        if (null == _actor) { return null; }
        LabelType type = _actor.groupType == FightGroupType.Attacker ? LabelType.Type_RestraintSelf : LabelType.Type_RestraintEnemy;
        return OutputDamageFromNGUI(_damage.ToString(), _actor, type);
    }

    public static HeadUpBlood RefrainedDamage(int _damage, BaseObject _actor)
    {
        if (null == _actor) { return null; }
        LabelType type = _actor.groupType == FightGroupType.Attacker ? LabelType.Type_RefrainedSelf : LabelType.Type_RefrainedEnemy;
        return OutputDamageFromNGUI(_damage.ToString(), _actor, type);
    }

    public static void Recycle(HeadUpBlood _label)
    {
        Singleton<HeadUpBloodMgr>.Instance.bloodLabelPool.Recycle(_label);
    }

    public static void ToggleBloodDisplay(bool _open)
    {
        // Stored for labels created later and also passed to the pool's ToggleDisplay.
        Singleton<HeadUpBloodMgr>.Instance.toggle = _open;
        Singleton<HeadUpBloodMgr>.Instance.bloodLabelPool.ToggleDisplay(_open);
    }

    public static void ClearAllBloodLabel()
    {
        Singleton<HeadUpBloodMgr>.Instance.bloodLabelPool.Clear();
    }

    /// <summary>
    /// The prefab loads on first use. The label appears at the actor's height, and its visibility
    /// follows the current toggle, which ToggleBloodDisplay sets.
    /// </summary>
    private static HeadUpBlood OutputDamageFromNGUI(string _damage, BaseObject _actor, LabelType _type)
    {
        if (null == Singleton<HeadUpBloodMgr>.Instance.prefab)
        {
            Singleton<HeadUpBloodMgr>.Instance.prefab = Singleton<LocalAssetMgr>.Instance.Load_UIAsset<GameObject>("BloodLabel.prefab");
        }
        HeadUpBlood tag = UI3DWidgetManager.Require<HeadUpBlood>(Singleton<HeadUpBloodMgr>.Instance.bloodLabelPool, Singleton<HeadUpBloodMgr>.Instance.prefab);
        // On failure the error is logged and null returned, so callers must accept a null label.
        if (null == tag)
        {
            Debug.LogError("the Component doesn't exist,doesn't create the label");
            return null;
        }
        // ResetObject comes first because ResetBloodLabe calls UpdateFollow, which needs followObj
        // set and reads the anchor position.
        tag.ResetObject(_actor.gameObject);
        tag.ResetBloodLabe(_damage, new Vector3(0, _actor.actorView.GetHeight(), 0), _type);
        Singleton<HeadUpBloodMgr>.Instance.bloodLabelPool.ToggleDisplay(tag, Singleton<HeadUpBloodMgr>.Instance.toggle);
        return tag;
    }
}
