/*
 * One-shot UI effect that can start after a delay. BeginEffect replaces any effect on the same
 * widget; Init hides the children and holds back audio during the delay. Update follows the
 * widget, counts the delay down, then shows the children. After delay plus duration, EffectFinish
 * raises OnFinished and lets Update destroy the object once no particle is alive. A static list of
 * live instances lets StopEffect clear them per widget.
 */
using System.Collections.Generic;
using UnityEngine;

public class UINormalEffect : UIEffect {
    private bool activeParticle = false;
    private bool isFinish = false;
    private float delay = 1.0f;
    /// <summary>
    /// Never changed, so the delay countdown always uses RealTime.deltaTime.
    /// </summary>
    private bool ignoreTimeScale = true;

    /// <summary>
    /// Filled by BeginEffect and emptied by StopEffect or each instance's OnDestroy.
    /// </summary>
    private static List<UINormalEffect> normalEffects = new List<UINormalEffect>();

    protected override void Init() {
        base.Init();
        // Only a positive delay hides children and holds audio; with no delay children stay active
        // and ActiveParticle runs on the first Update.
        if (delay > 0) {
            AudioCtrl audioCtrl = gameObject.GetComponentInChildrenFast<AudioCtrl>();
            AudioSource audioSource = gameObject.GetComponentInChildrenFast<AudioSource>();
            if (audioSource != null) {
                if (audioCtrl != null) {
                    // An AudioCtrl with no play delay is removed and its source stopped, and
                    // ActiveParticle plays the source only when it finds no AudioCtrl; a positive
                    // play delay is pushed back by the effect delay, e.g. 0.2 + 0.5 = 0.7.
                    if (audioCtrl.playDelayTime <= 0) {
                        audioSource.Stop();
                        audioCtrl.Destroy();
                    }
                    else {
                        audioCtrl.playDelayTime += delay;
                    }
                }
                else {
                    audioSource.Stop();
                }
            }
            foreach (Transform p in transform) {
                p.gameObject.SetActive(false);
            }
        }
        // Invoke counts scaled time, unlike the RealTime countdown: with delay 0.5 and duration 1,
        // EffectFinish runs 1.5 game seconds after Init.
        Invoke("EffectFinish", delay + duration);
    }


    protected override void Update() {
        base.Update();
        transform.position = widget.transform.position;
        float dt = ignoreTimeScale ? RealTime.deltaTime : Time.deltaTime;
        // The frame in which the delay runs out only activates; the finish check starts on the
        // next frame.
        if (delay > 0) {
            delay -= dt;
            if (delay <= 0) {
                ActiveParticle();
            }
            return;
        }
        ActiveParticle();
        // Waits until no particle is alive, so a looping system keeps the object until it is
        // destroyed some other way.
        if (isFinish && !ParticleIsPlaying()) {
            DestroyImmediate(gameObject);
        }
    }

    // To execute the OnFinished events         
    private void EffectFinish() {
        // Lets Update destroy the object once its particles have died out.
        isFinish = true;
        EventDelegate.Execute(OnFinished);
    }
    protected override void OnDestroy() {
        base.OnDestroy();
        normalEffects.Remove(this);
    }
    private void ActiveParticle() {
        // Guarded by activeParticle so children are enabled and audio started once, although
        // Update calls this every frame.
        if (!activeParticle) {
            AudioSource audioSource = gameObject.GetComponentInChildrenFast<AudioSource>();
            AudioCtrl audioCtrl = gameObject.GetComponentInChildrenFast<AudioCtrl>();
            if (audioSource != null && audioCtrl == null) {
                audioSource.Play();
            }

            foreach (Transform p in transform) {
                p.gameObject.SetActive(true);
            }
            activeParticle = true;
        }
    }

    /// <summary>
    /// _delay is seconds before the children show and _callTime seconds more before OnFinished
    /// fires; _front picks offset 1 or -1 only when the widget sits under a UIPanel, otherwise the
    /// offset stays 0; scaling reads playWindow.uiWindow.Ratio, so _window is required.
    /// </summary>
    public static UINormalEffect BeginEffect(BaseWindow _window, string _effectName, GameObject _widget, float _delay = 0.0f, float _callTime = 0.0f, bool _front = true) {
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
        UINormalEffect uiEffect = NGUITools.AddMissingComponent<UINormalEffect>(effect);
        uiEffect.playWindow = _window;
        uiEffect.effectName = _effectName;
        uiEffect.widget = _widget;
        uiEffect.delay = _delay;
        uiEffect.duration = _callTime;


        UIPanel panel = UIPanel.Find(_widget.transform);
        if (panel != null) {
            uiEffect.sortingOrder = _front ? 1 : -1;
        }

        uiEffect.ScaleEffect(uiEffect.playWindow.uiWindow.Ratio);
        uiEffect.Init();
        normalEffects.Add(uiEffect);
        return uiEffect;
    }

    public static void StopEffect(GameObject _widget) {
        for (int i = 0; i < normalEffects.Count; i++) {
            if (normalEffects[i].widget == _widget) {
                normalEffects[i].gameObject.Destroy();
                // Slots are nulled inside the loop and removed afterwards by RemoveAll, so indices
                // stay valid while iterating.
                normalEffects[i] = null;
            }
        }
        normalEffects.RemoveAll(UIEffect.Predicate);
    }


}
