/*
 * Plays the fight window's opening animation, then closes the window by itself. Setup gathers all
 * child tweeners except the window's own alpha and scale tweens, and rewinds and disables them.
 * OnOpen plays them, raises animationTime to the longest delay plus duration, and hooks
 * CutDownTime to the window manager's update, which counts down and closes the window at zero.
 */
using UnityEngine;

public class OpenFightWindow : BaseWindowWrapper<OpenFightWindow> 
{
    public float animationTime;
    
    private UITweener[] windowTweens;

    protected override void OnInitCfg()
    {
        base.OnInitCfg();
        destroy = true;
    }
	// Use this for initialization
	protected override void OnInitUIControlLogic()
    {
        base.OnInitUIControlLogic();
        windowTweens = uiPrefab.GetComponentsInChildren<UITweener>(true);
        // Clearing sets the two window tweens' slots to null instead of shrinking the array, which
        // is why every loop checks for null.
        System.Array.Clear(windowTweens, System.Array.IndexOf(windowTweens, uiWindow.tweenAlpha), 1);
        System.Array.Clear(windowTweens, System.Array.IndexOf(windowTweens, uiWindow.tweenScale), 1);
        for (int i = 0, max = windowTweens.Length; i != max; i++)
        {
            if (windowTweens[i] != null)
            {
                windowTweens[i].ResetToBeginning();
                windowTweens[i].enabled = false;
            }
        }
    }

    protected override void OnPreOpen()
    {
        base.OnPreOpen();
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        for (int i = 0, max = windowTweens.Length; i != max; i++)
        {
            if (windowTweens[i] != null)
            {
                // Max keeps any larger preset value; a tween with delay 0.2 and duration 0.5 needs
                // 0.7 seconds.
                animationTime = Mathf.Max(animationTime, windowTweens[i].delay + windowTweens[i].duration);
                windowTweens[i].PlayForward();
            }
        }
        EventDelegate.Add(WindowManager.Instance.onUpdate, CutDownTime);
    }

    protected override void OnClose()
    {
        base.OnClose();
        for (int i = 0, max = windowTweens.Length; i != max; i++)
        {
            if (windowTweens[i] != null)
            {
                windowTweens[i].ResetToBeginning();
                windowTweens[i].enabled = false;
            }
        }
    }

    private void CutDownTime()
    {
        animationTime -= Time.deltaTime;
        if (animationTime <= 0)
        {
            DoClose();
            EventDelegate.Remove(WindowManager.Instance.onUpdate, CutDownTime);
        }
    }
}
