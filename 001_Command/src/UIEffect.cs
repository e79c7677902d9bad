using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Base for particle effects shown over NGUI widgets. Each frame it sets its renderers' sorting
/// order to the enclosing panel's order plus a small offset, and it destroys itself when the window
/// it was played in closes. Subclasses fill playWindow, widget and sortingOrder in their
/// BeginEffect factories, scale the effect, then call Init. It also offers helpers for stopping,
/// scaling and checking particles.
/// </summary>
public abstract class UIEffect : MonoBehaviour {
    protected float duration = 1;
    protected BaseWindow playWindow;
    protected GameObject widget;
    protected bool loop;
    protected string effectName = string.Empty;
    public List<EventDelegate> OnFinished = new List<EventDelegate>();
    protected int sortingOrder;

    protected virtual void Init() {
        // Kept across scene loads; its lifetime is tied to the WindowClose message instead.
        DontDestroyOnLoad(gameObject);

        WinMsg.RegisterMsg(WinMsgType.WindowClose, OnWindowClose);
        loop = false;
        ParticleSystem[] particleSystems = GetComponentsInChildren<ParticleSystem>(true);
        for (int i = 0, max = particleSystems.Length; i < max; i++) {
            // loop becomes true when any child system, inactive ones included, loops.
            if (particleSystems[i].loop) {
                loop = true;
                break;
            }
        }
    }

    protected virtual void Start() {
        Update();
    }

    protected virtual void Update() {
        UIPanel panel = UIPanel.Find(widget.transform);
        if (panel != null) {
            Renderer[] renders = GetComponentsInChildren<Renderer>();
            foreach (var render in renders) {
                // The offset is 1 for front and -1 for behind, e.g. panel order 10 with front
                // gives 11; only active renderers are touched, since GetComponentsInChildren is
                // called without true.
                if (render.sortingOrder != panel.sortingOrder + sortingOrder) {
                    render.sortingOrder = panel.sortingOrder + sortingOrder;
                }
            }
        }
    }

    protected virtual void OnDestroy() {
        WinMsg.UnregisterMsg(WinMsgType.WindowClose, OnWindowClose);
    }
    private void OnWindowClose(object[] _objs) {
        // _objs[0] must be the closing BaseWindow; effects played in other windows ignore the
        // message.
        BaseWindow _window = (BaseWindow)_objs[0];
        if (playWindow == _window) {
            Destroy(gameObject);
        }
    }
    protected bool ParticleIsPlaying() {
        ParticleSystem[] pss = GetComponentsInChildren<ParticleSystem>(true);
        for (int i = 0, max = pss.Length; i < max; i++) {
            if (pss[i].IsAlive(true)) {
                return true;
            }
        }
        return false;
    }

    #region 一些工具

    /// <summary>
    /// Used with RemoveAll; Unity's == also treats destroyed components as null, so both nulled
    /// slots and destroyed effects are dropped.
    /// </summary>
    protected static bool Predicate(UIEffect _widget) {
        return _widget == null;
    }

    public void StopEffect() {
        ParticleSystem[] pss = gameObject.GetComponentsInChildren<ParticleSystem>(true);
        for (int i = 0; i < pss.Length; i++) {
            pss[i].Clear(true);
            pss[i].Stop(true);
        }
    }

    public void ScaleEffect(float _scale) {
        // Multiplies rather than sets, so each call compounds: Ratio 0.8 turns startSize 2 into
        // 1.6, and a second call gives 1.28.
        transform.localScale *= _scale;
        ParticleSystem[] ps = gameObject.GetComponentsInChildren<ParticleSystem>(true);
        for (int i = 0; i < ps.Length; i++) {
            ps[i].startSpeed *= _scale;
            ps[i].startSize *= _scale;
        }
    }

    public void ForceBringToFront(int _sortingOrder) {
        // Applied on the next Update, which adds it to the panel's order.
        sortingOrder = _sortingOrder;
    }
    #endregion
}
