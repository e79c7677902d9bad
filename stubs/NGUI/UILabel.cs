// Replacement for the NGUI interface library, written for this project: UILabel, a widget that
// shows text. A text that begins with `$` is a language id: the label shows what
// GameMessage.GetLang gives for it.
using UnityEngine;

public class UILabel : UIWidget
{
    public enum Overflow { ShrinkContent, ResizeFreely }

    [SerializeField] private string mText = string.Empty;

    public string text { get { return mText; } set { mText = value != null && value.StartsWith("$") ? GameMessage.GetLang(value) : value ?? string.Empty; } }

    public int fontSize = 20;

    public Overflow overflowMethod;
}
