/*
 * UI effect that flies along an iTween MoveTo path built from the caller's hashtable. When the
 * move completes it stops its particles looping and raises OnFinished, then destroys itself once
 * no particle is alive. It is not tracked per widget, so several can run on one widget.
 */
using System.Collections;
using UnityEngine;

public class UIPathEffect : UIEffect {
    protected override void Init() {
        base.Init();
    }

    protected override void Update() {
        base.Update();
        // Checked from the first frame, so an effect with no live particles, such as the empty
        // object made for a missing resource, is destroyed right away.
        if (!ParticleIsPlaying()) {
            DestroyImmediate(gameObject);
        }
    }

    /// <summary>
    /// Called by name through the "oncomplete" entry added in BeginEffect; clearing loop lets the
    /// systems run out so Update can destroy the object.
    /// </summary>
    void iTweenFinish() {
        ParticleSystem[] particleSystems = gameObject.GetComponentsInChildren<ParticleSystem>();
        for (int i = 0; i != particleSystems.Length; i++) {
            particleSystems[i].loop = false;
        }
        EventDelegate.Execute(OnFinished);
    }

    public static UIPathEffect BeginEffect(BaseWindow _window, string _effectName, GameObject _widget, Hashtable _hash, bool _front = true) {
        GameObject effectRes = Singleton<LocalAssetMgr>.Instance.Load_UIEffect(_effectName);
        GameObject effect = null;
        if (effectRes == null) {
            effect = new GameObject(_effectName);
        }
        else {
            effect = Instantiate(effectRes, _widget.transform.position, _widget.transform.rotation) as GameObject;
        }
        NGUITools.SetLayer(effect, Layer.NGUILayer);
        UIPathEffect uiEffect = NGUITools.AddMissingComponent<UIPathEffect>(effect);
        uiEffect.playWindow = _window;
        uiEffect.effectName = _effectName;
        uiEffect.widget = _widget;
        UIPanel panel = UIPanel.Find(_widget.transform);
        if (panel != null) {
            uiEffect.sortingOrder = _front ? 1 : -1;
        }
        uiEffect.ScaleEffect(uiEffect.playWindow.uiWindow.Ratio);
        // _hash is changed in place, and Hashtable.Add throws if it already holds "oncomplete", so
        // each call needs a table without that key.
        _hash.Add("oncomplete", "iTweenFinish");
        iTween.MoveTo(effect, _hash);
        uiEffect.Init();
        return uiEffect;
    }
}
