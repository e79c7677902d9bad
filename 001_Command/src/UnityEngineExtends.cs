using System;
using System.Collections.Generic;
using System.Text;

namespace UnityEngine
{
    /// <summary>
    /// The project's extension helpers on engine and NGUI objects: child lookup by path, component
    /// search through a subtree, colour-tagged strings and camera letterboxing.
    /// </summary>
    public static partial class UnityEngineExtends
    {
        /// <summary>
        /// The component T on the child at _path ("A/B/C", relative to _parent); null, with an
        /// error logged, when the child or the component is missing.
        /// </summary>
        public static T GetChildControl<T>(this GameObject _parent, string _path) where T : Component
        {
            if (_parent == null)
            {
                Debug.LogError("GetChildControl: parent is null, path " + _path);
                return null;
            }
            return _parent.transform.GetChildControl<T>(_path);
        }

        public static T GetChildControl<T>(this Component _parent, string _path) where T : Component
        {
            Transform child = string.IsNullOrEmpty(_path) ? _parent.transform : _parent.transform.Find(_path);
            if (child == null)
            {
                Debug.LogError(string.Format("GetChildControl: {0} has no child {1}", _parent.name, _path));
                return null;
            }
            T control = child.GetComponent<T>();
            if (control == null)
            {
                Debug.LogError(string.Format("GetChildControl: {0}/{1} has no {2}", _parent.name, _path, typeof(T).Name));
            }
            return control;
        }

        /// <summary>
        /// The first T on the object or below it, depth first, inactive children included.
        /// </summary>
        public static T GetComponentInChildrenFast<T>(this GameObject _go) where T : Component
        {
            return _go == null ? null : _go.transform.GetComponentInChildrenFast<T>();
        }

        public static T GetComponentInChildrenFast<T>(this Component _com) where T : Component
        {
            Transform trans = _com.transform;
            T found = trans.GetComponent<T>();
            if (found != null)
            {
                return found;
            }
            for (int i = 0; i < trans.childCount; i++)
            {
                found = trans.GetChild(i).GetComponentInChildrenFast<T>();
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        /// <summary>
        /// NGUI colour markup: "[ff0000]" + text + "[-]".
        /// </summary>
        public static string FormatColorString(this string _text, string _color)
        {
            return _color + _text + "[-]";
        }

        /// <summary>
        /// Joins the parts one per line.
        /// </summary>
        public static string ListToString(params string[] _parts)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < _parts.Length; i++)
            {
                if (i > 0)
                {
                    sb.Append('\n');
                }
                sb.Append(_parts[i]);
            }
            return sb.ToString();
        }

        /// <summary>
        /// The callback for a button that only closes its prompt.
        /// </summary>
        public static void DoNothing()
        {
        }

        public static void Destroy(this Object _obj, float _delay = 0f)
        {
            if (_obj != null)
            {
                Object.Destroy(_obj, _delay);
            }
        }

        public static void DestroyImmediate(this Object _obj)
        {
            if (_obj != null)
            {
                Object.DestroyImmediate(_obj);
            }
        }

        /// <summary>
        /// Keeps the design aspect on screen: _deltaHeight is the screen's aspect over the design
        /// aspect; a narrower screen gets bars above and below, a wider one bars at the sides.
        /// </summary>
        public static void AdjustScreen(this Camera _camera, float _deltaHeight)
        {
            if (_camera == null || _deltaHeight <= 0f)
            {
                return;
            }
            if (_deltaHeight < 1f)
            {
                _camera.rect = new Rect(0f, (1f - _deltaHeight) / 2f, 1f, _deltaHeight);
            }
            else
            {
                float width = 1f / _deltaHeight;
                _camera.rect = new Rect((1f - width) / 2f, 0f, width, 1f);
            }
        }

        /// <summary>
        /// Shows or hides the widget's (or any component's) object.
        /// </summary>
        public static void SetActive(this Component _com, bool _active)
        {
            _com.gameObject.SetActive(_active);
        }

        /// <summary>
        /// Adds a copy of _prefab below the object (NGUITools.AddChild).
        /// </summary>
        public static GameObject AddChild(this GameObject _parent, GameObject _prefab)
        {
            return NGUITools.AddChild(_parent, _prefab);
        }

        private static UITweener[] GetTweens(GameObject _go, bool _includeChildren)
        {
            return _includeChildren ? _go.GetComponentsInChildren<UITweener>(true) : _go.GetComponents<UITweener>();
        }

        /// <summary>
        /// Plays the tweens on the object (and on its children) forward, or back with _forward
        /// false.
        /// </summary>
        public static void BeginTween(this GameObject _go, bool _forward = true, bool _includeChildren = true)
        {
            foreach (UITweener tween in GetTweens(_go, _includeChildren))
            {
                tween.Play(_forward);
            }
        }

        /// <summary>
        /// Plays forward the tweens of _target, one of the object's parts.
        /// </summary>
        public static void BeginTween(this GameObject _go, GameObject _target)
        {
            _target.BeginTween(true, true);
        }

        /// <summary>
        /// Puts the tweens on the object and on its children back at their start, stopped with
        /// _stop, else playing again (a reopened window replays its whole sequence).
        /// </summary>
        public static void ResetTween(this GameObject _go, bool _stop = true)
        {
            foreach (UITweener tween in GetTweens(_go, true))
            {
                tween.ResetToBeginning();
                tween.enabled = !_stop;
            }
        }

        /// <summary>
        /// Runs _action once, when the last of the object's tweens (by delay and duration) ends.
        /// </summary>
        public static void TweenFinishAction(this GameObject _go, bool _includeChildren, Action _action)
        {
            UITweener last = null;
            foreach (UITweener tween in GetTweens(_go, _includeChildren))
            {
                if (last == null || tween.delay + tween.duration > last.delay + last.duration)
                {
                    last = tween;
                }
            }
            if (last == null)
            {
                _action();
                return;
            }
            EventDelegate.Add(last.onFinished, () => { _action(); }, true);
        }

        /// <summary>
        /// Where, in the parent of _trans, the point at _percent (0 to 1) along _widget lies:
        /// along its width, or its height with _horizontal false; _clamp keeps it on the widget.
        /// </summary>
        public static Vector3 CulculateWidgetPercentPosition(this Transform _trans, UIWidget _widget, float _percent, bool _horizontal = true, bool _clamp = true)
        {
            if (_clamp)
            {
                _percent = Mathf.Clamp01(_percent);
            }
            Vector3[] corners = _widget.worldCorners;
            Vector3 world = _horizontal ? Vector3.Lerp(corners[0], corners[3], _percent) : Vector3.Lerp(corners[0], corners[1], _percent);
            return _trans.parent != null ? _trans.parent.InverseTransformPoint(world) : world;
        }

        /// <summary>
        /// Replaces the list's handlers with _callback (EventDelegate.Set).
        /// </summary>
        public static void Set(this List<EventDelegate> _list, EventDelegate.Callback _callback)
        {
            EventDelegate.Set(_list, _callback);
        }

        public static void Add(this List<EventDelegate> _list, EventDelegate.Callback _callback)
        {
            EventDelegate.Add(_list, _callback);
        }

        public static void Remove(this List<EventDelegate> _list, EventDelegate.Callback _callback)
        {
            EventDelegate.Remove(_list, _callback);
        }

        /// <summary>
        /// The first T on the object or on one of its parents (NGUITools.FindInParents).
        /// </summary>
        public static T GetComponentUpwards<T>(this GameObject _go) where T : Component
        {
            return NGUITools.FindInParents<T>(_go);
        }

        /// <summary>
        /// The colour with its alpha set to _alpha.
        /// </summary>
        public static Color SetAlpha(this Color _color, float _alpha)
        {
            _color.a = _alpha;
            return _color;
        }
    }
}
