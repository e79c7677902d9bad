/*
 * Shows a short text in a tween-animated tip window that closes itself. ShowWindow sets the text,
 * restarts all child tweens, opens the window and hooks Close to the tween with the longest
 * duration. The tween array is gathered once in OnInitUIControlLogic, including tweens on inactive
 * children.
 */
using UnityEngine;

public class NpcTipWindow : BaseWindowWrapper<NpcTipWindow>
{
    private UILabel showTextLabel;

    private UITweener[] tweens;
    public void ShowWindow(string _showText)
    {
        showTextLabel.text = _showText;

        UITweener lastTween = null;
        for (int iTween = 0, lenTween = tweens.Length; iTween < lenTween; ++iTween)
        {
            if (null != tweens[iTween])
            {
                // Only duration is compared; delays are ignored.
                if (null == lastTween || lastTween.duration < tweens[iTween].duration)
                {
                    lastTween = tweens[iTween];
                }
            }
        }
        uiPrefab.ResetTween(true);
        uiPrefab.BeginTween(true, true);

        Open();

        if (null != lastTween)
        {
            lastTween.SetOnFinished(Close);
        }
    }

    protected override void OnInitUIControlLogic()
    {
        base.OnInitUIControlLogic();

        showTextLabel = uiPrefab.GetChildControl<UILabel>("Lbl_Tip");

        tweens = uiPrefab.GetComponentsInChildren<UITweener>(true);

    }

    protected override void OnPreOpen()
    {
        base.OnPreOpen();
    }
}
