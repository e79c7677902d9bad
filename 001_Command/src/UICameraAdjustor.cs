/*
 * Sorts the screen's aspect ratio into a bucket and keeps its design width, height and a height
 * correction factor in statics; debug flags can force a bucket. CalcResolution must run before the
 * static readers, which start at 0 and DeltaHeight 1.
 */
using UnityEngine;

[RequireComponent(typeof(UICamera))]
public class UICameraAdjustor : MonoBehaviour
{
	#region resolution setting

	public enum ResolutionRatio
	{
		Ratio_16_9 = 0,		// 1.78
		Ratio_16_10 = 1,	// 1.60
		Ratio_3_2 = 2,		// 1.50
		Ratio_4_3 = 3,		// 1.33
	}
	#endregion
	//---------------------------------------------------
	#region property
	
	private static int showWidth;
	public static int ShowWidth
	{
		get { return showWidth; }
	}

	private static int showHeight;
	public static int ShowHeight
	{
		get { return showHeight; }
	}

	private static float deltaHeight = 1;
	public static float DeltaHeight
	{
		get { return deltaHeight; }
	}

	private static ResolutionRatio resolution;
	public static ResolutionRatio Resolution
	{
		get { return resolution; }
	}

	#endregion

	public static bool IsHD()
	{
		// Force_HD is checked first, so it wins when both debug flags are set.
		if(DebugWindow.Force_HD)
		{
			return true;
		}
		if(DebugWindow.Force_ND)
		{
			return false;
		}

		QualitySetting.QualityLevel quality = Singleton<QualitySetting>.Instance.GetQualityLevel();
		// Quality levels at or below Good (the highest setting offered) count as not HD; only levels
		// above Good return true.
		if(quality <= QualitySetting.QualityLevel.Good)
		{
			return false;
		}
		return true;
	}

	public static string GetResolution()
	{
		if(DebugWindow.ForceRes_16_9)
		{
			return "16_9";
		}
		if(DebugWindow.ForceRes_3_2)
		{
			return "3_2";
		}

		// Any other value falls through to "16_9".
		switch(resolution)
		{
		case ResolutionRatio.Ratio_16_9:
			return "16_9";
		case ResolutionRatio.Ratio_16_10:
			return "16_10";
		case ResolutionRatio.Ratio_3_2:
			return "3_2";
		case ResolutionRatio.Ratio_4_3:
			return "4_3";
		}
		return "16_9";
	}

	public static void CalcResolution()
	{
		// Integer percent: 1920x1080 gives 177, the 16_9 bucket, and 2048x1536 gives 133, the 3_2
		// bucket. 2340x1080 gives 216, which matches neither branch, so the earlier values are
		// kept. Only 3_2 and 16_9 are ever recorded here.
		int ratio = 100 * Screen.width / Screen.height;

		Debug.LogWarning(string.Format("width:{0}, height:{1}", Screen.width, Screen.height));

		if(DebugWindow.ForceRes_16_9)
		{
			RecordScreenData(16, 9, ResolutionRatio.Ratio_16_9);
			return;
		}
		else if(DebugWindow.ForceRes_3_2)
		{
			RecordScreenData(3, 2, ResolutionRatio.Ratio_3_2);
			return;
		}

		if(ratio <= 151)
		{
			RecordScreenData(3, 2, ResolutionRatio.Ratio_3_2);
		}
		else if(ratio <= 178)
		{
			RecordScreenData(16, 9, ResolutionRatio.Ratio_16_9);
		}
	}

	private static void RecordScreenData(int _width, int _height, ResolutionRatio _ratio)
	{
		showWidth = _width;
		showHeight = _height;
		resolution = _ratio;

		Vector2 actualRes = new Vector2(Screen.width, Screen.height);

		// Actual aspect divided by design aspect: 2048x1536 against 3:2 gives 4096 / 4608 ≈ 0.889,
		// and 1920x1080 against 16:9 gives exactly 1.
		deltaHeight = actualRes.x * showHeight / (actualRes.y * showWidth);
	}
}
