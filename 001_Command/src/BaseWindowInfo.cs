/*
 * Holds per-window settings for animations, background handling and sound, and sets up the
 * window's alpha, scale and position tweens. The first InitAnim call on any window loads a shared
 * template object, which then stays alive across scene loads. Each window then adds its own tween
 * components and copies the template's curves into them. InitAnimData copies durations and
 * endpoints, taking the scale target from Ratio and the start position from offsetPosition.
 * InitAnim must run before InitAnimData, because it is what assigns the tween fields.
 */
using UnityEngine;

///////////////////////////////////////////////////////////////////////////////
//class BaseWindowInfo
//
//窗口创建专用 { [挂载对象] - 窗口主体}
//
//function:
//	Ratio - get, 动画缩放量
//	InitAnim - 动画资源初始化, Call in Awake
//-----------------------------------------------------------------------------
public class BaseWindowInfo : MonoBehaviour
{
	/// <summary>
	/// Guards InitAnim so the tween components are set up only once per window.
	/// </summary>
	private bool isInited = false;

	/// <summary>
	/// Assigned by InitAnim; not serialized, so these stay null until it runs.
	/// </summary>
	[System.NonSerialized] public TweenAlpha tweenAlpha;
	[System.NonSerialized] public TweenScale tweenScale;
	[System.NonSerialized] public TweenPosition tweenPositon;

	/// <summary>
	/// 窗口所挂节点类型, 提供下面功能:
	/// 	1. 使用本节点触发Blur关闭窗口, 需勾选 closeOnBlur
	/// </summary>
	public WindowGroupType groupType = WindowGroupType.Center;
	/// 使用本节点触发Blur关闭窗口, need groupType = WindowGroupType.Bg
	public bool closeOnBlur = false;
	public GameObject tempCloseOnBlurPrefab = null;

	/// 是否启用假背景-PC版(打开窗口之前的场景渲染到RT)
	public bool useFakeBg = true;

	/// 是否启用遮罩-PC版
	public bool hasModal = true;
	public GameObject tempModalMaskPrefab = null;	// 临时实例化对象, 仅WindowGroupType.Bg有效

	/// 使用的动画Mask/Extand, 客户端可以根据需要自定义(目前仅支持单类型动画)
	/// <br>默认:由大到小
	public int openAnimTypeMask = 1 << System.Array.IndexOf<string>(BaseWindow.animationType, "GradualChange");
	public int closeAnimTypeMask = 1 << System.Array.IndexOf<string>(BaseWindow.animationType, "GradualChange");

	/// 窗口位置偏移量
	public Vector3 offsetPosition = Vector3.zero;

	/// 动画缩放比例，同分辨率挂钩
	public bool useMultiRatio = false;
	[SerializeField] private float ratio_16_9 = 1.0f;
	[SerializeField] private float ratio_16_10 = 0.9f;
	[SerializeField] private float ratio_3_2 = 0.85f;
	[SerializeField] private float ratio_4_3 = 0.8f;
	/// <summary>
	/// Target scale for the scale tween. It is 1 unless useMultiRatio is set; then it is the value
	/// for the current screen aspect, and any unlisted aspect uses the 16:9 value. With the
	/// defaults, 4:3 gives 0.8.
	/// </summary>
	public float Ratio
	{
		get
		{
			if (useMultiRatio)
			{
				switch (UICameraAdjustor.Resolution)
				{
				case UICameraAdjustor.ResolutionRatio.Ratio_16_9:
					return ratio_16_9;
				case UICameraAdjustor.ResolutionRatio.Ratio_16_10:
					return ratio_16_10;
				case UICameraAdjustor.ResolutionRatio.Ratio_3_2:
					return ratio_3_2;
				case UICameraAdjustor.ResolutionRatio.Ratio_4_3:
					return ratio_4_3;
				default:
					return ratio_16_9;
				}
			}
			return 1.0f;
		}
	}

	// 窗口默认打开音效, NGUI会在真正打开窗口之前播放
	public string openSound = string.Empty;

	///////////////////////////////////////////////////////////////////////////
	///动画相关
	///////////////////////////////////////////////////////////////////////////
	static GameObject animPrefab = null;
	/// <summary>
	/// Template tweens shared by all windows; each window copies their curves, ranges and
	/// durations.
	/// </summary>
	public static TweenAlpha	tmp_Alpha;
	public static TweenScale	tmp_Scale;
	public static TweenPosition	tmp_Pos;
	public static float alpha_Duration_Im;
	public static float scale_Duration_Im;

	/// <summary>
	/// Instantiates the template from Resources once and marks it to survive scene loads, so later
	/// windows reuse it; a missing tween component is only logged.
	/// </summary>
	private void InitAnimTmp()
	{
		GameObject obj = Resources.Load("UIPrefab/Animation/UI_Anima") as GameObject;
		animPrefab = Instantiate(obj) as GameObject;
		animPrefab.name = "UI_Anima";
		DontDestroyOnLoad(animPrefab);

		tmp_Alpha	= animPrefab.GetComponent<TweenAlpha>();
		tmp_Scale	= animPrefab.GetComponent<TweenScale>();
		tmp_Pos		= animPrefab.GetComponent<TweenPosition>();

		if (tmp_Alpha == null || tmp_Scale == null || tmp_Pos == null)
			Debug.LogError("InitAnimTmp Failed");
	}

	public void InitAnim()
	{
		if (isInited) return;
		isInited = true;

		//	动画属性准备
		if (null == animPrefab) InitAnimTmp();

		{	// Init animation TweenAlpha
			// AddMissingComponent reuses a tween already on the object; a factor of 0 and the
			// disabled state keep it at its start until it is played.
			tweenAlpha = NGUITools.AddMissingComponent<TweenAlpha>(gameObject);
			tweenAlpha.animationCurve	= tmp_Alpha.animationCurve;
			tweenAlpha.tweenFactor = 0.0f;
			tweenAlpha.enabled = false;
		}
		
		{	// Init animation TweenScale
			tweenScale = NGUITools.AddMissingComponent<TweenScale>(gameObject);
			tweenScale.animationCurve	= tmp_Scale.animationCurve;
			tweenScale.tweenFactor = 0.0f;
			tweenScale.enabled = false;
		}

		{	// Init animation TweenPosition
			tweenPositon = NGUITools.AddMissingComponent<TweenPosition>(gameObject);
			tweenPositon.animationCurve = tmp_Pos.animationCurve;
			tweenPositon.tweenFactor = 0.0f;
			tweenPositon.enabled = false;
		}

		InitAnimData();
	}

	/// <summary>
	/// Can be called again after InitAnim to refresh the endpoints, for example after Ratio
	/// changes; the position tween runs from offsetPosition back to the origin.
	/// </summary>
	public void InitAnimData()
	{
		tweenAlpha.from			= tmp_Alpha.from;
		tweenAlpha.to			= tmp_Alpha.to;
		tweenAlpha.duration		= tmp_Alpha.duration;
		
		tweenScale.from			= tmp_Scale.from;
		tweenScale.to			= new Vector3(Ratio, Ratio, Ratio);
		tweenScale.duration		= tmp_Scale.duration;

		tweenPositon.duration	= tmp_Pos.duration;
		tweenPositon.from		= offsetPosition;
		tweenPositon.to			= Vector3.zero;
	}
}
