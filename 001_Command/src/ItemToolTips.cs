/*
 * Builds one item tooltip on first use, fills it with an icon, texts and an element icon, and
 * places it next to a parent object, kept within its panel's view. Each public method first builds
 * the widget if it is missing, so they can be called in any order. Hiding goes through the show
 * path with a null parent: alpha fades to zero and the object is switched off when the fade ends.
 * Showing removes that finish handler so a pending hide cannot switch off a visible tip.
 */
using System.Collections.Generic;
using UnityEngine;

public class ItemToolTips : Singleton<ItemToolTips>
{
    private GameObject                                      itemTip;
    private Transform                                      container;
    private UISprite                                       itemBg;
    private UISprite                                       itemIcon;
    private UISprite                                       elementIcon;
    private UILabelEx                                      itemName;
    private UILabelEx                                      itemInfo;
    private UILabelEx                                      itemIntroduce;
    private Vector3                                        offset;
    private TweenAlpha                                     tweenItem;
    public void ShowItemTips(GameObject _parent, UIWidget.Pivot _pivot, string _icon, string _name, string _info, string _introduce)
    {
        if (null == itemTip) { InitWidget(); }
        if (null == _parent)
        {
            // A null parent means hide: fade to transparent over 0.15 seconds, then deactivate
            // through the finish callback.
            tweenItem = TweenAlpha.Begin(itemTip, 0.15f, 0);
            EventDelegate.Add(tweenItem.onFinished, HideGameObject);
            return;
        }
        itemTip.SetActive(true);
        tweenItem = TweenAlpha.Begin(itemTip, 0.15f, 1);
        // Without this removal, a fade-out started just before would still call HideGameObject and
        // switch off the tip being shown.
        EventDelegate.Remove(tweenItem.onFinished, HideGameObject);
        // Restarts the fade-in from fully transparent rather than from the current alpha.
        tweenItem.from = 0;
        RefIcon.SetSprite(itemIcon, _icon);
        itemName.text = _name;
        itemInfo.text = _info;
        itemIntroduce.text = _introduce;
        // Widgets refresh with the new texts here so the bounds measured next match the content.
        foreach (UIWidget _widget in container.GetComponentsInChildren<UIWidget>(true)) { _widget.Update(); }
        Vector2 _vector = NGUIMath.GetPivotOffset(_pivot);
        Bounds _bounds = NGUIMath.CalculateRelativeWidgetBounds(container);
        // The background's height is the content height plus 60 of padding, e.g. content 140 tall
        // gives a background 200 tall.
        itemBg.height = (int)_bounds.size.y + 60;
        itemBg.Update();
        UIWidget _parentUIWidget = _parent.GetComponent<UIWidget>();
        if (_parentUIWidget != null)
        {
            // Builds an axis-aligned box from the parent widget's four world corners by taking the
            // per-axis minimum and maximum.
            Vector3 _min = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue);
            Vector3 _max = new Vector3(float.MinValue, float.MinValue, float.MinValue);
            Vector3 _vector3;
            Vector3[] _array = _parentUIWidget.worldCorners;
            for (int i = 0; i < 4; i++)
            {
                _vector3 = _array[i];
                if (_vector3.x > _max.x) { _max.x = _vector3.x; }
                if (_vector3.y > _max.y) { _max.y = _vector3.y; }
                if (_vector3.z > _max.z) { _max.z = _vector3.z; }
                if (_vector3.x < _min.x) { _min.x = _vector3.x; }
                if (_vector3.y < _min.y) { _min.y = _vector3.y; }
                if (_vector3.z < _min.z) { _min.z = _vector3.z; }
            }
            _bounds = new Bounds(_min, Vector3.zero);
            _bounds.Encapsulate(_max);
        }
        else
        {
            // A parent without a UIWidget is measured by the widgets beneath it instead.
            _bounds = NGUIMath.CalculateAbsoluteWidgetBounds(_parent.transform);
        }
        Vector2 _parentUIWidgetVector2 = Vector2.zero;
        if (_parentUIWidget != null)
        {
            _parentUIWidgetVector2 = NGUIMath.GetPivotOffset(_parentUIWidget.pivot);
        }
        // Shifts from the parent's position by its size times the pivot difference, e.g. tip pivot
        // Bottom (y 0) against a Center parent (y 0.5) that is 100 tall gives parentY - 50.
        offset.x = _parent.transform.position.x + _bounds.size.x * (_vector.x - _parentUIWidgetVector2.x);
        offset.y = _parent.transform.position.y + _bounds.size.y * (_vector.y - _parentUIWidgetVector2.y);
        itemTip.transform.position = offset;
        // Clamping works in local space, where the panel's view size applies.
        offset = itemTip.transform.localPosition;
        Vector2 _viewSize = UIPanel.Find(itemTip.transform).GetViewSize();
        // Keeps the background inside the view, split by the pivot fraction, e.g. view 1280, width
        // 300, pivot x 0.5 allows x from -490 to 490.
        offset.x = Mathf.Clamp(offset.x, -_viewSize.x / 2 + itemBg.width * (1 - _vector.x), _viewSize.x / 2 - itemBg.width * _vector.x);
        offset.y = Mathf.Clamp(offset.y, -_viewSize.y / 2 + itemBg.height * (1 - _vector.y), _viewSize.y / 2 - itemBg.height * _vector.y);
        itemTip.transform.localPosition = offset;

        // Moves the background by its size times (its own pivot offset minus (1 - requested
        // pivot)); with both pivots at 0.5 the shift is zero.
        Vector2 _widgetPivot = itemBg.pivotOffset - (Vector2.one - _vector);
        itemBg.transform.localPosition = new Vector3(_widgetPivot.x * itemBg.width, _widgetPivot.y * itemBg.height, 0);
    }
    public void SetElement(ElementType _element)
    {
        if (null == itemTip) { InitWidget(); }
        // For None, the icon is hidden, but its sprite is still set.
        elementIcon.gameObject.SetActive(_element != ElementType.None);
        RefIcon.SetSprite(elementIcon, Singleton<GeneralDefine>.Instance.GetElementIcon(_element));
    }
    public void HideToolTips()
    {
        if (null == itemTip) { InitWidget(); }
        // Clears the element before fading out, so the next tip does not show a stale element.
        SetElement(ElementType.None);
        ShowItemTips(null, UIWidget.Pivot.Bottom, string.Empty, string.Empty, string.Empty, string.Empty);
    }
    private void InitWidget()
    {
        GameObject _tooltip = Singleton<LocalAssetMgr>.Instance.Load_UIAsset<GameObject>("ItemTips.prefab");
        // If the prefab fails to load, itemTip stays null.
        if (null == _tooltip) { return; }
        itemTip = NGUITools.AddChild(WindowManager.Instance.gameObject, _tooltip);
        itemBg = itemTip.GetChildControl<UISprite>("Spt_MainBg");
        container = itemTip.GetChildControl<Transform>("Spt_MainBg/Container");
        itemIcon = itemTip.GetChildControl<UISprite>("Spt_MainBg/Container/Spt_Icon");
        elementIcon = itemTip.GetChildControl<UISprite>("Spt_MainBg/Container/Spt_Element");
        itemName = itemTip.GetChildControl<UILabelEx>("Spt_MainBg/Container/Lbl_Name");
        itemInfo = itemTip.GetChildControl<UILabelEx>("Spt_MainBg/Container/Lbl_Info");
        itemIntroduce = itemTip.GetChildControl<UILabelEx>("Spt_MainBg/Container/Lbl_Introduce");
        // A new tooltip starts with its element icon hidden.
        SetElement(ElementType.None);
    }
    private void HideGameObject() { itemTip.SetActive(false); }
}
