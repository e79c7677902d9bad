/*
 * Shows one shared tooltip next to a UI object. The prefab is loaded under the window manager on
 * first use and reused afterwards. Each public call either fades the tip in, fills the label and
 * places it beside the parent at the requested pivot, or, given a null parent or null content,
 * fades it out and deactivates it when the fade ends.
 */
using System.Text;
using UnityEngine;

public class FontToolTips : Singleton<FontToolTips> 
{	
	private GameObject tipsObject;
	private UISprite tipsBg;
	private TweenAlpha tweenTip;
	
	public UILabelEx tipsLabel;
	private Vector3 offset = Vector3.zero;

	public FontToolTips()
	{
	}

	/// <summary>
	/// Returns true only when the tip should be filled and placed.
	/// </summary>
	private bool ShowTips(GameObject _parent, object _skill)
	{
		if(tipsObject == null)
		{
			GameObject gbfTip=Singleton<LocalAssetMgr>.Instance.Load_UIAsset<GameObject>("GameTips.prefab");
			tipsObject = NGUITools.AddChild(WindowManager.Instance.gameObject, gbfTip);
			if(tipsObject == null)
			{
				return false;
			}
			tipsLabel = UnityEngineExtends.GetChildControl<UILabelEx>(tipsObject, "Lbl_Tips");
			tipsBg = UnityEngineExtends.GetChildControl<UISprite>(tipsObject, "Spt_Bg");
			if(tipsLabel == null)
			{
				return false;
			}
		}
		if(_parent == null || _skill == null)
		{
			tweenTip = TweenAlpha.Begin(tipsObject, 0.15f, 0);
			EventDelegate.Add(tweenTip.onFinished, HideGameObject);
			return false;
		}
		tipsObject.SetActive (true);
		tweenTip = TweenAlpha.Begin(tipsObject, 0.15f, 1);
		// Removes the hide handler added by an earlier fade-out, because Begin reuses the same
		// tween and its onFinished would otherwise hide the tip just shown.
		EventDelegate.Remove(tweenTip.onFinished, HideGameObject);
		tweenTip.from = 0;
		return true;
	}

	private void ResetPivot(GameObject _parent, UIWidget.Pivot _pivot)
	{
		//子对象的原点
		Vector2 oldOriginSelf = NGUIMath.GetPivotOffset(_pivot);

		// The label pivot is set opposite the requested one so the tip grows away from the parent:
		// asking for Top (0.5, 1) gives the label Bottom (0.5, 0). The Update calls make the label
		// and background recompute their sizes before they are read.
		tipsLabel.pivot = NGUIMath.GetPivot(Vector2.one - oldOriginSelf);
		tipsLabel.Update();
		tipsBg.Update();
		
		//父对象原点
		Bounds boundParent = NGUIMath.CalculateAbsoluteWidgetBounds(_parent.transform);
		UIWidget widgetParent = _parent.GetComponent<UIWidget>();
		Vector2 oldOriginParent = Vector2.zero;
		if (widgetParent != null)
		{
			oldOriginParent = NGUIMath.GetPivotOffset(widgetParent.pivot);
		}

		// The anchor is the point on the parent's bounds at the requested pivot, measured from the
		// parent's own pivot. For example, a centred parent with Top requested gives y = parent.y
		// + 0.5 × height.
		offset.x = _parent.transform.position.x + boundParent.size.x * (oldOriginSelf.x - oldOriginParent.x);
		offset.y = _parent.transform.position.y + boundParent.size.y * (oldOriginSelf.y - oldOriginParent.y);
		tipsObject.transform.position = offset;
		offset = tipsObject.transform.localPosition;
		Vector2 viewSize = UIPanel.Find(tipsObject.transform).GetViewSize();
		// Clamped in panel-local space so the background stays inside the view: x runs from
		// −viewWidth/2 + bgWidth×(1−ox) to viewWidth/2 − bgWidth×ox, where ox is the x of the
		// requested pivot offset.
		offset.x = Mathf.Clamp(offset.x,-viewSize.x / 2 + tipsBg.width * (1-oldOriginSelf.x),viewSize.x / 2 - tipsBg.width * oldOriginSelf.x);
		offset.y = Mathf.Clamp(offset.y,-viewSize.y / 2 + tipsBg.height * (1-oldOriginSelf.y),viewSize.y / 2 - tipsBg.height * oldOriginSelf.y);
		tipsObject.transform.localPosition = offset;
		tipsLabel.transform.localPosition = Vector3.zero;
	}

	public void ShowTips(GameObject _parent, string _text, UIWidget.Pivot _pivot)
	{
		if(ShowTips(_parent, _text))
		{
			tipsLabel.text = _text;

			ResetPivot(_parent, _pivot);
		}
	}
	
	/// <param name="_parent">父GameObject</param>
	/// <param name="_pivot">企图显示位置</param>
	public void ShowTips(GameObject _parent, UIWidget.Pivot _pivot, params string[] _tips)
	{
		if(ShowTips(_parent, _tips))
		{
			StringBuilder stringBuilder = new StringBuilder();
			// Lines are joined with line breaks, with none after the last.
			for (int i = 0; i != _tips.Length; i++)
			{
				stringBuilder.Append(_tips[i]);
				if (i < _tips.Length - 1)
				{
					stringBuilder.AppendLine();
				}
			}
			tipsLabel.text = stringBuilder.ToString();
			
			ResetPivot(_parent, _pivot);
		}
	}

	private void HideGameObject()
	{
		tipsObject.SetActive (false);
	}
}
