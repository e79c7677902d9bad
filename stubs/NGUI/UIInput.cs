// Replacement for the NGUI interface library, written for this project: UIInput, a text field. It
// keeps its value, shows it on its label and runs onChange when the value changes.
using System.Collections.Generic;
using UnityEngine;

public class UIInput : MonoBehaviour
{
    public enum KeyboardType { Default, ASCIICapable }

    public KeyboardType keyboardType;

    /// <summary>The most characters the value may hold; 0 for no limit.</summary>
    public int characterLimit;

    /// <summary>The text the label shows while the value is empty.</summary>
    public string defaultText = string.Empty;

    /// <summary>The label that shows the value.</summary>
    public UILabel label;

    public List<EventDelegate> onChange = new List<EventDelegate>();

    [SerializeField] private string mValue = string.Empty;

    public string value
    {
        get { return mValue; }
        set
        {
            string text = value ?? string.Empty;
            if (characterLimit > 0 && text.Length > characterLimit) text = text.Substring(0, characterLimit);
            if (text == mValue) return;
            mValue = text;
            if (label != null) label.text = mValue.Length > 0 ? mValue : defaultText;
            EventDelegate.Execute(onChange);
        }
    }

    /// <summary>Whether the field has the keyboard focus.</summary>
    public bool isSelected { get; set; }

    protected void OnSelect(bool selected)
    {
        isSelected = selected;
    }
}
