/*
 * UI effect pinned to a widget: it copies the widget's position every frame and lasts until
 * StopEffect, a new BeginEffect on the same widget or the close of its window destroys it. A
 * static list holds live instances, filled by BeginEffect and emptied by StopEffect or OnDestroy.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIWidgetEffect : UIEffect {

    protected override void Init() {
        base.Init();
    }

    protected override void Update() {
        base.Update();
        // There is no finish timer or particle check, so the object stays after non-looping
        // particles end.
        transform.position = widget.transform.position;
    }

    protected override void OnDestroy() {
        base.OnDestroy();
        widgetEffects.Remove(this);
    }


    private static List<UIWidgetEffect> widgetEffects = new List<UIWidgetEffect>();

    /// <summary>
    /// Any tracked effect on the same widget is destroyed first; _front gives sorting offset 1 or
    /// -1 only under a UIPanel, and the effect is scaled by the window's Ratio before Init.
    /// </summary>
    public static UIWidgetEffect BeginEffect(BaseWindow _window, string _effectName, GameObject _widget, bool _front = true) {
        StopEffect(_widget);
        GameObject effectRes = Singleton<LocalAssetMgr>.Instance.Load_UIEffect(_effectName);
        GameObject effect = null;
        if (effectRes == null) {
            effect = new GameObject(_effectName);
        }
        else {
            effect = Instantiate(effectRes, _widget.transform.position, _widget.transform.rotation) as GameObject;
        }
        NGUITools.SetLayer(effect, Layer.NGUILayer);
        UIWidgetEffect uiEffect = NGUITools.AddMissingComponent<UIWidgetEffect>(effect);
        uiEffect.playWindow = _window;
        uiEffect.effectName = _effectName;
        uiEffect.widget = _widget;
        UIPanel panel = UIPanel.Find(_widget.transform);
        if (panel != null) {
            uiEffect.sortingOrder = _front ? 1 : -1;
        }
        uiEffect.ScaleEffect(uiEffect.playWindow.uiWindow.Ratio);
        uiEffect.Init();
        widgetEffects.Add(uiEffect);
        return uiEffect;
    }

    public static void StopEffect(GameObject _widget) {
        // Matches widgets by reference; slots are nulled during the loop and removed afterwards by
        // RemoveAll so indices stay valid.
        for (int i = 0; i < widgetEffects.Count; i++) {
            if (widgetEffects[i].widget == _widget) {
                widgetEffects[i].gameObject.Destroy();
                widgetEffects[i] = null;
            }
        }
        widgetEffects.RemoveAll(UIEffect.Predicate);
    }
}
