using UnityEngine;

/// <summary>
/// Small engine helpers shared by the battle and the windows: vector component setters, packed
/// colours, animation speeds, components and scene loading. Most can also be called as extension
/// methods (pos.SetY(0), go.GetComponent<T>(true)).
/// </summary>
public static class Unity
{
    public static Vector3 SetX(this Vector3 _vec, float _x)
    {
        _vec.x = _x;
        return _vec;
    }

    public static Vector3 SetY(this Vector3 _vec, float _y)
    {
        _vec.y = _y;
        return _vec;
    }

    public static Vector3 SetZ(this Vector3 _vec, float _z)
    {
        _vec.z = _z;
        return _vec;
    }

    /// <summary>
    /// Reads 0xRRGGBBAA; 0xFF0000FF is opaque red.
    /// </summary>
    public static Color Uint2Color(uint _rgba)
    {
        return new Color(((_rgba >> 24) & 0xFF) / 255f, ((_rgba >> 16) & 0xFF) / 255f, ((_rgba >> 8) & 0xFF) / 255f, (_rgba & 0xFF) / 255f);
    }

    public static void ChangeAnimationSpeed(Animation _anim, string _clipName, float _speed)
    {
        AnimationState state = _anim[_clipName];
        if (state != null)
        {
            state.speed = _speed;
        }
    }

    public static void ChangeAnimationSpeed(this Animation _anim, float _speed)
    {
        foreach (AnimationState state in _anim)
        {
            state.speed = _speed;
        }
    }

    /// <summary>
    /// Sets the speed of every clip of every Animation under _go, inactive ones included.
    /// </summary>
    public static void ChangeObjectAnimSpeed(GameObject _go, float _speed)
    {
        foreach (Animation anim in _go.GetComponentsInChildren<Animation>(true))
        {
            anim.ChangeAnimationSpeed(_speed);
        }
    }

    public static T GetComponent<T>(this GameObject _go, bool _addIfMissing) where T : Component
    {
        T comp = _go.GetComponent<T>();
        if (comp == null && _addIfMissing)
        {
            comp = _go.AddComponent<T>();
        }
        return comp;
    }

    public static AsyncOperation LoadLevel(string _sceneName, bool _additive)
    {
        return _additive ? Application.LoadLevelAdditiveAsync(_sceneName) : Application.LoadLevelAsync(_sceneName);
    }
}
