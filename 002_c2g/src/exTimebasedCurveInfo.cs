using UnityEngine;

/// <summary>
/// A curve asset loaded from Resources/Curves: how long it runs, how it repeats, and either an
/// easing type or a hand-drawn curve.
/// </summary>
public class exTimebasedCurveInfo : ScriptableObject
{
	public float length = 1f;
	public WrapMode wrapMode = WrapMode.Default;
	public bool useEaseCurve = true;
	public exEase.Type easeCurveType = exEase.Type.Linear;
	public AnimationCurve animationCurve;

	/// <summary>
	/// Maps a running time into 0..duration by the wrap mode: Loop starts over, PingPong runs back
	/// and forth, the others stay at the ends.
	/// </summary>
	public float WrapSeconds(float _t, float _duration, WrapMode _wrapMode)
	{
		if (_duration <= 0f)
		{
			return 0f;
		}
		switch (_wrapMode)
		{
			case WrapMode.Loop:
				return Mathf.Repeat(_t, _duration);
			case WrapMode.PingPong:
				return Mathf.PingPong(_t, _duration);
		}
		return Mathf.Clamp(_t, 0f, _duration);
	}
}
