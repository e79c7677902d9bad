/*
 * Maps progress t, meant to run from 0 to 1, onto eased progress. TypeToFunction picks the curve
 * for an exEase.Type, and Lerp blends two Rects by the result.
 */
using UnityEngine;

/// <summary>
/// Easing curves for time-based animations: each maps progress 0..1 to an eased value 0..1.
/// </summary>
public static class exEase
{
	public delegate float easeCallback(float _t);

	public enum Type
	{
		Linear,
		QuadIn,
		QuadOut,
		QuadInOut,
		CubicIn,
		CubicOut,
		CubicInOut,
	}

	public static float Linear(float _t) { return _t; }
	public static float QuadIn(float _t) { return _t * _t; }
	public static float QuadOut(float _t) { return _t * (2f - _t); }
	/// <summary>
	/// Two halves meet at t = 0.5, where both give 0.5. For example, t = 0.25 gives 0.125, and t =
	/// 0.75 gives -1 + 2.5 * 0.75 = 0.875.
	/// </summary>
	public static float QuadInOut(float _t) { return _t < 0.5f ? 2f * _t * _t : -1f + (4f - 2f * _t) * _t; }
	public static float CubicIn(float _t) { return _t * _t * _t; }
	/// <summary>
	/// None of these functions clamp t, so a value outside 0..1 extrapolates. For example, t = 0.5
	/// gives -0.125 + 1 = 0.875.
	/// </summary>
	public static float CubicOut(float _t) { float u = _t - 1f; return u * u * u + 1f; }
	public static float CubicInOut(float _t) { return _t < 0.5f ? 4f * _t * _t * _t : (_t - 1f) * (2f * _t - 2f) * (2f * _t - 2f) + 1f; }

	public static easeCallback TypeToFunction(Type _type)
	{
		switch (_type)
		{
			case Type.QuadIn: return QuadIn;
			case Type.QuadOut: return QuadOut;
			case Type.QuadInOut: return QuadInOut;
			case Type.CubicIn: return CubicIn;
			case Type.CubicOut: return CubicOut;
			case Type.CubicInOut: return CubicInOut;
		}
		// Type.Linear, and any value not listed above, falls through to Linear.
		return Linear;
	}

	public static Rect Lerp(Rect _from, Rect _to, float _t)
	{
		return new Rect(Mathf.Lerp(_from.x, _to.x, _t), Mathf.Lerp(_from.y, _to.y, _t),
		                Mathf.Lerp(_from.width, _to.width, _t), Mathf.Lerp(_from.height, _to.height, _t));
	}
}
