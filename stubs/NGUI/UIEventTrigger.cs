// Replacement for the NGUI interface library, written for this project: UIEventTrigger runs a
// callback list for each input message its GameObject receives.
using System.Collections.Generic;
using UnityEngine;

public class UIEventTrigger : MonoBehaviour
{
    public List<EventDelegate> onHoverOver = new List<EventDelegate>();
    public List<EventDelegate> onHoverOut = new List<EventDelegate>();
    public List<EventDelegate> onPress = new List<EventDelegate>();
    public List<EventDelegate> onRelease = new List<EventDelegate>();
    public List<EventDelegate> onSelect = new List<EventDelegate>();
    public List<EventDelegate> onDeselect = new List<EventDelegate>();
    public List<EventDelegate> onClick = new List<EventDelegate>();
    public List<EventDelegate> onDoubleClick = new List<EventDelegate>();
    /// <summary>
    /// The lists end at onDragStart here, unlike NGUI's UIEventTrigger, which also has onDrag,
    /// onDragOver, onDragOut and onDragEnd lists and their handlers.
    /// </summary>
    public List<EventDelegate> onDragStart = new List<EventDelegate>();

    protected void OnHover(bool isOver)
    {
        EventDelegate.Execute(isOver ? onHoverOver : onHoverOut);
    }

    protected void OnPress(bool pressed)
    {
        EventDelegate.Execute(pressed ? onPress : onRelease);
    }

    protected void OnSelect(bool selected)
    {
        EventDelegate.Execute(selected ? onSelect : onDeselect);
    }

    protected void OnClick()
    {
        EventDelegate.Execute(onClick);
    }

    protected void OnDoubleClick()
    {
        EventDelegate.Execute(onDoubleClick);
    }

    protected void OnDragStart()
    {
        EventDelegate.Execute(onDragStart);
    }
}
