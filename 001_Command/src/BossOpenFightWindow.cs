/*
 * Shows a window whose child tweens play on open and rewind on close, and which closes itself
 * after a five-second countdown. The countdown runs from the window manager's per-frame update
 * event.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class BossOpenFightWindow : BaseWindowWrapper<BossOpenFightWindow>
{
	public float animationTime = 0;
	UITweener [] windowTweens;

	protected override void OnInitUIControlLogic()
	{
		base.OnInitUIControlLogic();

		windowTweens = uiPrefab.GetComponentsInChildren<UITweener>(true);

		// Clearing sets these slots to null, so the loops skip the window's own fade and scale
		// tweens.
		Array.Clear(windowTweens, Array.IndexOf(windowTweens, uiWindow.tweenAlpha), 1);
		Array.Clear(windowTweens, Array.IndexOf(windowTweens, uiWindow.tweenScale), 1);

		for (int i = 0, length = windowTweens.Length; i != length; ++i)
		{
			if (windowTweens[i] != null)
			{
				windowTweens[i].ResetToBeginning();
			}
		}
	}

    protected override void OnOpen()
    {
        base.OnOpen();
		animationTime = 5.0f;
        
		// Each frame subtracts the frame time from animationTime until it reaches zero.
		EventDelegate.Add(WindowManager.Instance.onUpdate, CutDownTime);

		for (int i = 0, length = windowTweens.Length; i != length; ++i)
		{
			if (windowTweens[i] != null)
			{
				windowTweens[i].PlayForward();
			}
		}
    }

    protected override void OnClose()
    {
        base.OnClose();

		for (int i = 0, length = windowTweens.Length; i != length; ++i)
		{
			if (windowTweens[i] != null)
			{
				windowTweens[i].ResetToBeginning();
			}
		}
    }

	private void CutDownTime()
	{
		animationTime -= Time.deltaTime;

		if(animationTime <= 0)
		{
			DoClose();
			
			// Unsubscribing stops the countdown after one close; reopening re-adds it and resets
			// the time.
			EventDelegate.Remove(WindowManager.Instance.onUpdate, CutDownTime);
		}
	}
}
