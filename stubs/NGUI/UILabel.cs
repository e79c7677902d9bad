// Replacement for the NGUI interface library, written for this project: UILabel, a widget that
// shows text.
using UnityEngine;

public class UILabel : UIWidget
{
    public enum Overflow { ShrinkContent, ResizeFreely }

    [SerializeField] private string mText = string.Empty;

    public string text { get { return mText; } set { mText = value ?? string.Empty; } }

    public int fontSize = 20;

    public Overflow overflowMethod;
}
