using UnityEngine;

public static class UIUtility
{
    /// <summary>
    /// Shows the current language's text on every label under _root whose text is a language
    /// key; other labels keep their text.
    /// </summary>
    public static void SwText(GameObject _root)
    {
        if (_root == null)
            return;
        foreach (UILabel label in _root.GetComponentsInChildren<UILabel>(true))
            label.text = RefLanguage.GetLang(label.text);
    }
}
