// Replacement for the NGUI interface library, written for this project: UIEventListener passes the
// input messages of its GameObject to delegates that take the GameObject.
using UnityEngine;

public class UIEventListener : MonoBehaviour
{
    public delegate void VoidDelegate(GameObject go);
    public delegate void BoolDelegate(GameObject go, bool state);
    public delegate void VectorDelegate(GameObject go, Vector2 delta);

    public VoidDelegate onClick;
    public BoolDelegate onPress;
    public BoolDelegate onSelect;
    public VectorDelegate onDrag;

    /// <summary>The listener of go, added when go has none.</summary>
    public static UIEventListener Get(GameObject go)
    {
        return NGUITools.AddMissingComponent<UIEventListener>(go);
    }

    protected void OnClick()
    {
        if (onClick != null) onClick(gameObject);
    }

    protected void OnPress(bool pressed)
    {
        if (onPress != null) onPress(gameObject, pressed);
    }

    protected void OnSelect(bool selected)
    {
        if (onSelect != null) onSelect(gameObject, selected);
    }

    protected void OnDrag(Vector2 delta)
    {
        if (onDrag != null) onDrag(gameObject, delta);
    }
}
