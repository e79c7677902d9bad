/*
 * Login scene stage that keeps one static instance and, when run, waits a frame, then shows the
 * login window and starts login.
 */
using System.Collections;


public class LoginStage : Stage
{
    public static LoginStage inst = null;

    void Awake()
    {
        mgDebug.Assert(inst == null);
        if (inst != null)
        {
            // A second copy skips base setup and leaves the first as inst.
            return;
        }

        base.Awake();
        inst = this;
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
    }

    protected override IEnumerator OnPreRun()
    {
        base.OnPreRun();

        yield return null;

        BaseWindowWrapper<EnterGameWindow>.instance.ShowLogin();
        LoginMgr.Instance.StartLogin();
    }

    protected override void OnPrePause()
    {
    }

    protected override void OnPreResume()
    {
    }
}
