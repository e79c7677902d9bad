/*
 * Shows a short NPC hint that closes itself. The open methods set the label and a display time,
 * and while the window is open an update handler subtracts unscaled frame time until the time
 * reaches 0 and then calls DoClose.
 */
using UnityEngine;

public class NpcGuideWindow : BaseWindowWrapper<NpcGuideWindow>
{
    private UILabelEx dialogue;
    private float displayTime;

    protected override void OnInitCfg()
    {
        base.OnInitCfg();
        recordOpen = false;
        recordClose = true;
        sortWindow = false;
    }

    protected override void OnInitUIControlLogic()
    {
        base.OnInitUIControlLogic();
        dialogue = uiPrefab.GetChildControl<UILabelEx>("Lbl_Dialogue");
    }

    protected override void OnPreOpen()
    {
        base.OnPreOpen();
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        displayTime = 5;
        EventDelegate.Add(WindowManager.Instance.onUpdate, CutDownTime);
    }

    protected override void OnPreClose()
    {
        base.OnPreClose();
        // Removed before closing, so the countdown stops calling DoClose.
        EventDelegate.Remove(WindowManager.Instance.onUpdate, CutDownTime);
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    private void CutDownTime()
    {
        // RealTime keeps counting while the game is paused.
        displayTime -= RealTime.deltaTime;
        if (displayTime <= 0)
        {
            DoClose();
        }
    }

    public void OpenNpcGuide(string _language)
    {
        dialogue.text = GameMessage.GetLang(_language);
        displayTime = 5;
        DoOpen();
    }

    public void OpenNpcPrompt(string _msg)
    {
        dialogue.text = _msg;
        displayTime = 3;
        DoOpen();
    }
}
