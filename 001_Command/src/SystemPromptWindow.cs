/*
 * Shows a modal prompt with a message, an optional cancel button and an always-shown accept
 * button, then runs the caller's callback for whichever button was pressed. OnInitUIControlLogic
 * caches the controls and the buttons' starting captions. Each OpenAndShowTooltip call rebinds
 * both buttons with fresh closures, and OnClose restores the captions so custom texts from one
 * call do not carry into the next. While the prompt is open, the shared return event closes it
 * through OnReturn. When two version flags are on, a one-use flag set by callers reveals a request
 * button; its handler either asks the player to bind or log in to Facebook, or opens the
 * friend-share window.
 */
using UnityEngine;

public class SystemPromptWindow : BaseWindowWrapper<SystemPromptWindow>
{
	UIGrid buttonGrid;
    UIButtonEx leftBtn, rightBtn;
    UILabelEx content;

    /// <summary>
    /// Captions read from the prefab once at init and written back on every close.
    /// </summary>
    string orig_leftContent;
    string orig_rightContent;

    /// <summary>
    /// 请求体力
    /// </summary>
    UIButton btRequestEnergy;

    /// <summary>
    /// 是否要显示请求体力按钮
    /// </summary>
    public bool isShowRequestEnergyBt;

    public SystemPromptWindow()
    {       
    }

    protected override void OnInitCfg()
    {
        base.OnInitCfg();
        fromLocal = true;
        recordOpen = false;
        sortWindow = false;
    }

    protected override void OnInitUIControlLogic()
    {
        buttonGrid = uiPrefab.GetChildControl<UIGrid>("Grid_Btn");
        leftBtn = uiPrefab.GetChildControl<UIButtonEx>("Grid_Btn/1Button_Cancel");
        rightBtn = uiPrefab.GetChildControl<UIButtonEx>("Grid_Btn/2Button_Accept");
        content = uiPrefab.GetChildControl<UILabelEx>("Lbl_Content");

        // The request button is only looked up when both flags are set, so every later use of
        // btRequestEnergy repeats the same check.
        if (Singleton<VersionMgr>.Instance.enFaceBook &&
            Singleton<VersionMgr>.Instance.enFacebookFriend)
        {
            btRequestEnergy = uiPrefab.GetChildControl<UIButton>("Btn_AskFriend");
            EventDelegate.Set(btRequestEnergy.onClick, SendRequest);
            btRequestEnergy.gameObject.SetActive(false);
        }
        // These default bindings only close the prompt; OpenAndShowTooltip replaces them on each
        // call.
        EventDelegate.Set(leftBtn.onClick, DoClose);
        EventDelegate.Set(rightBtn.onClick, DoClose);

        orig_leftContent = leftBtn.content.text;
        orig_rightContent = rightBtn.content.text;
    }

    protected override void OnPreOpen()
    {
        base.OnPreOpen();
        // Paired with the removal in OnPreClose, so the return handler is attached only while the
        // window is open.
        EventDelegate.Add(Launch.OnClickReturn, OnReturn);
    }

    protected override void OnPreClose()
    {
        base.OnPreClose();
        EventDelegate.Remove(Launch.OnClickReturn, OnReturn);
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        Depth = 1;
    }

    protected override void OnClose()
    {
		base.OnClose();
		// Undoes any captions set by the text overload.
		leftBtn.content.text = orig_leftContent;
		rightBtn.content.text = orig_rightContent;
        if (Singleton<VersionMgr>.Instance.enFaceBook &&
            Singleton<VersionMgr>.Instance.enFacebookFriend)
        {
            btRequestEnergy.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 复制窗口内容
    /// </summary>
    public void CopyContent()
    {
        NGUITools.clipboard = content.text;
    }

	public void OpenAndShowTooltip(string _content, EventDelegate.Callback _call_right = null, EventDelegate.Callback _call_left = null)
	{
        if (content != null)
        {
            content.text = _content.FormatColorString("[38210c]");
        }

        // The cancel button appears only when a left callback is given, so the one-argument form
        // shows just the accept button. The grid reposition below re-lays out the buttons for the
        // changed count.
        leftBtn.gameObject.SetActive(_call_left != null);

        EventDelegate.Set(leftBtn.onClick, () =>
            {
                // The callback is added as a one-shot delegate on OnCloseCallBack after DoClose is
                // called, rather than being invoked directly inside the click.
                DoClose();
                if (_call_left != null)
                    EventDelegate.Add(OnCloseCallBack, _call_left, true);
            });

        EventDelegate.Set(rightBtn.onClick, () =>
            {
                DoClose();
                if (_call_right != null)
                    EventDelegate.Add(OnCloseCallBack, _call_right, true);
            });

        if (Singleton<VersionMgr>.Instance.enFaceBook &&
            Singleton<VersionMgr>.Instance.enFacebookFriend &&
            isShowRequestEnergyBt)
        {
            btRequestEnergy.gameObject.SetActive(true);
            // Clearing the flag once it is used limits the request button to a single prompt, so
            // callers must set it again before each open.
            isShowRequestEnergyBt = false;
        }
        buttonGrid.repositionNow = true;

		DoOpen();
	}

	/// <summary>
	/// Applies optional captions and then forwards to the first overload, which takes the right
	/// callback first. _call_left therefore still reaches the cancel button. A null or empty
	/// caption keeps the current text.
	/// </summary>
	public void OpenAndShowTooltip(string _content, string _btnText_left, string _btnText_right,
		EventDelegate.Callback _call_left = null, EventDelegate.Callback _call_right = null)
	{
		if (!string.IsNullOrEmpty(_btnText_left))
		{
            leftBtn.content.text = _btnText_left;
		}
		if (!string.IsNullOrEmpty(_btnText_right))
		{
            rightBtn.content.text = _btnText_right;
		}

        OpenAndShowTooltip(_content, _call_right, _call_left);

        if (Singleton<VersionMgr>.Instance.enFaceBook &&
            Singleton<VersionMgr>.Instance.enFacebookFriend &&
            isShowRequestEnergyBt)
        {
            btRequestEnergy.gameObject.SetActive(true);
            isShowRequestEnergyBt = false;
        }
	}
	#region 发送请求
    void SendRequest()
    {
        btRequestEnergy.gameObject.SetActive(false);

        // Without bind info, the prompt is reused to ask the player to log in or bind. Accepting
        // calls the platform SDK config with a fixed key, and cancelling closes the prompt.
        if (Singleton<PlayerInforMgr>.Instance.facebookBindInfo == null)
        {
            var msg = string.Empty;
            if (Singleton<PlayerInforMgr>.Instance.isFacebookBindAndUnLogin)
                msg = "LoginFacebookNotice";
            else
                msg = "BindFacebookNotice";

            instance.OpenAndShowTooltip(
                GameMessage.GetLang(msg),
                () =>
                {
                    Singleton<ThirdPlatformMgr>.Instance.getSDKConfig("15_4");
                },
                () =>
                {
                    DoClose();
                });
        }
        else
        {
            if (Singleton<PlayerInforMgr>.Instance.isFacebookBindAndUnLogin)
            {
                instance.OpenAndShowTooltip(GameMessage.GetLang("LoginFacebookNotice"));
                return;
            }
            // With a binding and a login, the friend-share window opens in energy-request mode and
            // this prompt closes.
            BaseWindowWrapper<ENShareFriendWindow>.instance.typeInShow = FBWInShowType.RequestStrength;
            BaseWindowWrapper<ENShareFriendWindow>.instance.DoOpen();
            DoClose();
        }
    }
    #endregion
}
