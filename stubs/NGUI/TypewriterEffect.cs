// Replacement for the NGUI interface library, written for this project: TypewriterEffect shows the
// text of its label a few characters at a time, then runs onFinished.
using System.Collections.Generic;
using UnityEngine;

public class TypewriterEffect : MonoBehaviour
{
    public int charsPerSecond = 20;

    /// <summary>Whether the label keeps the size of its full text while typing (there is no layout
    /// here to keep).</summary>
    public bool keepFullDimensions;

    public List<EventDelegate> onFinished = new List<EventDelegate>();

    private UILabel mLabel;
    private string mFullText;
    private float mShown;
    private bool mActive = true;

    /// <summary>Whether the text is still being typed.</summary>
    public bool isActive { get { return mActive; } }

    /// <summary>Shows the whole text at once and runs onFinished.</summary>
    public void Finish()
    {
        if (!mActive) return;
        mActive = false;
        if (mLabel != null && mFullText != null) mLabel.text = mFullText;
        EventDelegate.Execute(onFinished);
    }

    protected void Update()
    {
        if (!mActive) return;
        if (mLabel == null)
        {
            mLabel = GetComponent<UILabel>();
            if (mLabel == null) return;
            mFullText = mLabel.text;
            mShown = 0f;
        }
        mShown += charsPerSecond * RealTime.deltaTime;
        if (mShown >= mFullText.Length)
        {
            Finish();
            return;
        }
        mLabel.text = mFullText.Substring(0, (int)mShown);
    }
}
