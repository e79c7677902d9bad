/*
 * Floating combat label that shows a damage, heal or status value over an actor and returns itself
 * to HeadUpBloodMgr's pool when it is done. ResetObject records the actor and where it stands at
 * that moment. ResetBloodLabe then sets the offset, builds the text with Damage2String, picks size
 * and colour by label type, places the label and restarts its tweens. The label stays over the
 * recorded position rather than tracking the actor. It is recycled when the first alpha tween
 * finishes, when a ReturnCity message arrives or when the component is destroyed.
 */
using UnityEngine;

public class HeadUpBlood : FollowGameObject 
{
    private UIBloodLabel[] bloodLabel;
    private TweenPosition[] fadePosition;
    /// <summary>
    /// Each tween list is found lazily, including inactive children, and searched again while the
    /// cached array is null or empty.
    /// </summary>
    public TweenPosition[] FadePosition
    {
        get
        {
            if (fadePosition == null || fadePosition.Length == 0)
            {
                fadePosition = gameObject.GetComponentsInChildren<TweenPosition>(true);
            }
            return fadePosition;
        }
    }
    private TweenScale[] fadeScale;
    public TweenScale[] FadeScale
    {
        get
        {
            if (fadeScale == null || fadeScale.Length == 0)
            {
                fadeScale = gameObject.GetComponentsInChildren<TweenScale>(true);
            }
            return fadeScale;
        }
    }
    private TweenAlpha[] fadeAlpha;
    public TweenAlpha[] FadeAlpha
    {
        get
        {
            if (fadeAlpha == null || fadeAlpha.Length == 0)
            {
                fadeAlpha = gameObject.GetComponentsInChildren<TweenAlpha>(true);
            }
            return fadeAlpha;
        }
    }

    /// <summary>
    /// World position captured in ResetObject; UpdateFollow uses it instead of followObj's live
    /// position.
    /// </summary>
    private Vector3 anchorPos = Vector3.zero;

    // Use this for initialization
    protected override void OnAwake() 
    {
        // Registered once per component life and unregistered in OnDestroy.
        Send.RegisterMsg(SendType.ReturnCity, OnReturnCity);

        bloodLabel = this.gameObject.GetComponentsInChildren<UIBloodLabel>(true);
        // Only the first alpha tween signals completion, so the prefab needs at least one
        // TweenAlpha child or this index fails.
        EventDelegate.Set(FadeAlpha[0].onFinished, OnFinish);
    }

    protected override void UpdateFollow()
    {
        // followObj only gates the update; a label never given an object is not moved.
        if (null == followObj) return;

        transform.position = UI3DWidgetManager.WorldToNgui(anchorPos + offset);
        this.transform.localPosition += localOffset;
    }

    private void OnReturnCity(object[] _objs)
    {
        HeadUpBloodMgr.Recycle(this);
    }

    public void ResetBloodLabe(string _damage, Vector3 _offset, LabelType _type)
    {
        this.gameObject.name = "Damage_" + _damage;

        // The offset is set before UpdateFollow so the label is placed at its new height at once,
        // and localOffset is zeroed to drop anything left from a previous use.
        offset = _offset;
        localOffset = new Vector3();
        // 显示数值
        SetText(Damage2String(_damage, _type), GetSize(_type), GetColor(_type));
        UpdateFollow();
        ResetTween();
    }

    /// <summary>
    /// Builds an optional sign or word, then one token per character made of the type's prefix and
    /// that character. E.g. "123" as DropBlood gives "-m2p_1m2p_2m2p_3", as EnemyDropBlood
    /// "p2m_1p2m_2p2m_3"; an empty value as Dodge yields just "dodge".
    /// </summary>
    public static string Damage2String(string _damage, LabelType _type)
    {
        string damage = string.Empty;
        string prefix = "p2m_";
        switch (_type)
        {
            case LabelType.Type_DropBlood:
                damage += "-";
                prefix = "m2p_";
                break;
            case LabelType.Type_AddBlood:
                damage += "+";
                prefix = "add_";
                break;
            case LabelType.Type_Crit:
                damage += "crit_s   ";
                prefix = "crit_";
                break;
            case LabelType.Type_Skill:
                break;
            case LabelType.Type_EnemyDropBlood:
                prefix = "p2m_";
                break;
            case LabelType.Type_Dodge:
                damage += "dodge";
                break;
            case LabelType.Type_ParrySelf:
                damage += "parry";
                prefix = "m2p_";
                break;
            case LabelType.Type_ParryEnemy:
                damage += "parry";
                prefix = "p2m_";
                break;
            case LabelType.Type_Immune:
                damage += "immune";
                break;
            case LabelType.Type_RestraintSelf:
                damage += "restraint";
                prefix = "m2p_";
                break;
            case LabelType.Type_RefrainedSelf:
                damage += "refrained";
                prefix = "m2p_";
                break;
            case LabelType.Type_RestraintEnemy:
                damage += "restraint";
                prefix = "p2m_";
                break;
            case LabelType.Type_RefrainedEnemy:
                damage += "refrained";
                prefix = "p2m_";
                break;
        }
        for (int i = 0; i != _damage.Length; ++i)
        {
            string image = prefix + _damage[i];
            damage += image;
        }
        return damage;
    }

    /// <summary>
    /// The position is read only here. The name set here is replaced by ResetBloodLabe when both
    /// are called in that order, as HeadUpBloodMgr does.
    /// </summary>
    public void ResetObject(GameObject _obj)
    {
        followObj = _obj;
        anchorPos = _obj.transform.position;

        this.name = _obj.name;
    }

    #region region getter/setter
    [ContextMenu("ReStart")]
    public void ResetTween()
    {
        for (int i = 0; i < FadeAlpha.Length; ++i)
        {
            FadeAlpha[i].ResetToBeginning();
            FadeAlpha[i].PlayForward();
        }
        for (int i = 0; i < FadeAlpha.Length; ++i)
        {
            FadeScale[i].ResetToBeginning();
            FadeScale[i].PlayForward();
        }
        for (int i = 0; i < FadeAlpha.Length; ++i)
        {
            FadePosition[i].ResetToBeginning();
            FadePosition[i].PlayForward();
        }
    }

    /// <summary>
    /// Types without their own case, such as Dodge or the parry types, use BloodSize.
    /// </summary>
    private int GetSize(LabelType _type)
    {
        switch (_type)
        {
            case LabelType.Type_DropBlood:
                return DungeonDefine.Instance.BloodSize;
            case LabelType.Type_AddBlood:
                return DungeonDefine.Instance.AddBloodSize;
            case LabelType.Type_Crit:
                return DungeonDefine.Instance.CritSize;
            case LabelType.Type_Skill:
                return DungeonDefine.Instance.BloodSize;
            case LabelType.Type_EnemyDropBlood:
                return DungeonDefine.Instance.EnemyBloodSize;
            default:
                return DungeonDefine.Instance.BloodSize;
        }
    }

    private Color GetColor(LabelType _type)
    {
        // Starts at uint.MaxValue, which also serves every type not listed below.
        uint colorNum = uint.MaxValue;
        switch (_type)
        {
            case LabelType.Type_DropBlood:
                colorNum = 4289769727u;
                break;
            case LabelType.Type_AddBlood:
                colorNum = 2969547007u;
                break;
            case LabelType.Type_Crit:
                colorNum = 4294902015u;
                break;
            case LabelType.Type_Skill:
                colorNum = 2964389887u;
                break;
            case LabelType.Type_EnemyDropBlood:
                colorNum = uint.MaxValue;
                break;
        }
        return Unity.Uint2Color(colorNum);
    }

    private void SetText(string _text, int _fontSize, Color _color)
    {
        for (int i = 0; i < bloodLabel.Length; ++i)
        {
            bloodLabel[i].SetText(_text, _fontSize, _color);
        }
    }
    #endregion

    /// <summary>
    /// Hooked to the first alpha tween's onFinished in OnAwake.
    /// </summary>
    private void OnFinish()
    {
        HeadUpBloodMgr.Recycle(this);
    }

	protected override void OnDestroy()
	{
        // Unregistering stops the message system from calling OnReturnCity on a destroyed
        // component.
        Send.UnregisterMsg(SendType.ReturnCity, OnReturnCity);

        HeadUpBloodMgr.Recycle(this);
	}
}
