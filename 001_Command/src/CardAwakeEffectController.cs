/*
 * Plays a card awakening sequence as a linear state machine ticked from Update: MainCameraCulling,
 * AwakeWindowHigh, AwakeModelPreview, EffectShow, AfterAwakeModelPreview, Over, End. Each step
 * moves on when a callback, timer or coroutine sets the trigger flag of the transition leaving the
 * current state. The states share one deltaTime timer, the mask tween and the cardAwakePreview
 * model attached to the UI camera. That preview is swapped from the pre-awakening card to the
 * post-awakening card midway through EffectShow. The UI camera is pulled back by uiCameraOffset
 * while the models are shown and pushed forward again before End.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CardAwakeEffectController : FSMBase
{
    private const string AwakeEffectName = "cardAwakenEffect";
    private const string AwakeCompleteEffectName = "cardAwakenEffect_1";
    /// <summary>
    /// One state per stage; InitTransition links them in declaration order into a single chain with
    /// no branches.
    /// </summary>
    protected CardAwakeEffectState state_MainCameraCulling;
    protected CardAwakeEffectState state_AwakeWindowHigh;
    protected CardAwakeEffectState state_AwakeModelPreview;
    protected CardAwakeEffectState state_EffectShow;
    protected CardAwakeEffectState state_AfterAwakeModelPreview;
    protected CardAwakeEffectState state_Over;
    protected CardAwakeEffectState state_End;

    /// <summary>
    /// Each transition leaves one state and fires once when its trigger flag is set; the flag is
    /// consumed by the check.
    /// </summary>
    protected CardAwakeEffectTransition toAwakeWindowHigh;
    protected CardAwakeEffectTransition toAwakeModelPreview;
    protected CardAwakeEffectTransition toEffectShow;
    protected CardAwakeEffectTransition toAfterAwakeModelPreview;
    protected CardAwakeEffectTransition toOver;
    protected CardAwakeEffectTransition toEnd;

    private UISprite cardDetailWindowMask;
    private TweenAlpha ui_TweenAlpha;
    private Camera uiCamera;
    /// <summary>
    /// These defaults are overwritten in Init with configured millisecond values converted to
    /// seconds.
    /// </summary>
    public float BeforeAwakeModelHideTime = 3.5f;
    public float AfterAwakeModelShowTime = 6f;
    public float AfterAwakeModelHideTime = 2f;
    public GameObject uiPrefab_CardDetail;
    /// <summary>
    /// Must be assigned before AwakeWindowHigh is entered, because its ModelID picks the first
    /// preview model.
    /// </summary>
    public RefCard beforeAwakeCardData; //觉醒前数据
    public RefCard afterAwakeCardData;  //觉醒后数据
    private CardAwakeModelPreview cardAwakePreview; //模型预览类
    private GameObject Bg_Content;
    /// <summary>
    /// Shared timer reset on entering each timed state and advanced by Time.deltaTime in the action
    /// callbacks.
    /// </summary>
    private float deltaTime;
    /// <summary>
    /// Z distance the UI camera moves back during the preview and forward again in
    /// AwakeEffectFinished.
    /// </summary>
    public float uiCameraOffset = 450;

    void Awake()
    {
        Init();
    }

    void Start()
    {

    }

    void Update()
    {
        stateMachine.Tick();
    }

    /// <summary>
    /// Init runs from Awake, so the states and timings exist before the first Update tick. For
    /// example, a configured value of 3500 gives 3.5 seconds.
    /// </summary>
    public override void Init()
    {
        base.Init();
        BeforeAwakeModelHideTime = RefFactor.GetRefFactor("BeforeAwakeModelHideMillisecond").Value/1000f;
        AfterAwakeModelShowTime = RefFactor.GetRefFactor("AfterAwakeModelShowMillisecond").Value/1000f;
        AfterAwakeModelHideTime = RefFactor.GetRefFactor("AfterAwakeModelHideMillisecond").Value/1000f;
        // The states must exist before InitTransition links them.
        InitStatemachine();
        InitTransition();
        stateMachine.initState = state_MainCameraCulling;
        uiCamera = NGUITools.FindCameraForLayer(Layer.NGUILayer);
    }

    protected virtual void InitStatemachine()
    {
        state_MainCameraCulling = new CardAwakeEffectState("MainCameraCulling", stateMachine);
        state_MainCameraCulling.onEnter = MainCameraCullingEnter;
        state_MainCameraCulling.onAction = MainCameraCullingAction;
        state_MainCameraCulling.onExit = MainCameraCullingExit;

        state_AwakeWindowHigh = new CardAwakeEffectState("AwakeWindowHigh", stateMachine);
        state_AwakeWindowHigh.onEnter = AwakeWindowHighEnter;
        state_AwakeWindowHigh.onAction = AwakeWindowHighAction;
        state_AwakeWindowHigh.onExit = AwakeWindowHighExit;

        state_AwakeModelPreview = new CardAwakeEffectState("AwakeModelPreview", stateMachine);
        state_AwakeModelPreview.onEnter = AwakeModelPreviewEnter;
        state_AwakeModelPreview.onAction = AwakeModelPreviewAction;
        state_AwakeModelPreview.onExit = AwakeModelPreviewExit;

        state_EffectShow = new CardAwakeEffectState("EffectShow", stateMachine);
        state_EffectShow.onEnter = EffectShowEnter;
        state_EffectShow.onAction = EffectShowAction;
        state_EffectShow.onExit = EffectShowExit;

        state_AfterAwakeModelPreview = new CardAwakeEffectState("AfterAwakeModelPreview", stateMachine);
        state_AfterAwakeModelPreview.onEnter = AfterAwakeModelPreviewEnter;
        state_AfterAwakeModelPreview.onAction = AfterAwakeModelPreviewAction;
        state_AfterAwakeModelPreview.onExit = AfterAwakeModelPreviewExit;

        state_Over = new CardAwakeEffectState("state_Over", stateMachine);
        state_Over.onEnter = OverEnter;
        state_Over.onAction = OverAction;
        state_Over.onExit = OverExit;

        state_End = new CardAwakeEffectState("state_End", stateMachine);
        state_End.onEnter = EndEnter;
    }
	
    protected virtual void InitTransition()
    {
        toAwakeWindowHigh = state_MainCameraCulling.to(state_AwakeWindowHigh);
        toAwakeModelPreview = state_AwakeWindowHigh.to(state_AwakeModelPreview);
        toEffectShow = state_AwakeModelPreview.to(state_EffectShow);
        toAfterAwakeModelPreview = state_EffectShow.to(state_AfterAwakeModelPreview);
        toOver = state_AfterAwakeModelPreview.to(state_Over);
        toEnd = state_Over.to(state_End);
    }

    /// <summary>
    /// Sets the trigger at once, so the machine passes straight on to AwakeWindowHigh the next time
    /// it checks transitions.
    /// </summary>
    public void MainCameraCullingEnter(fsm.State _enter, fsm.State _Exit)
    {
        toAwakeWindowHigh.trigger = true;
    }

    public void MainCameraCullingAction(fsm.State _state)
    {

    }

    public void MainCameraCullingExit(fsm.State _enter, fsm.State _Exit)
    {

    }


    void BgColorTweenComplete()
    {
        toAwakeWindowHigh.trigger = true;
    }

    /// <summary>
    /// Finds the detail window by scene path, shows and registers its mask, and fades it in over
    /// one second. It also builds the pre-awakening model under the UI camera but hides it, so the
    /// model only appears when UIAlphaTweenComplete runs.
    /// </summary>
    public void AwakeWindowHighEnter(fsm.State _enter, fsm.State _Exit)
    {
        uiPrefab_CardDetail = GameObject.Find("UI Root/CardDetailWindow");
        Bg_Content = uiPrefab_CardDetail.transform.FindChild("Container_WakeUp/Prefab_Bg/Container_Bg").gameObject;
        cardDetailWindowMask = uiPrefab_CardDetail.GetChildControl<UISprite>("Mask");
        cardDetailWindowMask.gameObject.SetActive(true);
        // The mask's UIPanel is added to the window's sub-panel list.
        BaseWindowWrapper<CardDetailWindow>.instance.subUIPanels.Add(uiPrefab_CardDetail.GetChildControl<UIPanel>("Mask"));

        ui_TweenAlpha = TweenAlpha.Begin(cardDetailWindowMask.gameObject, 1f, 255f);
        ui_TweenAlpha.AddOnFinished(UIAlphaTweenComplete);
		
		ui_TweenAlpha.PlayForward();

        RefModel cardModel = RefModel.GetModel(beforeAwakeCardData.ModelID);
        cardAwakePreview = CardAwakeModelPreview.CreatePreview(beforeAwakeCardData, cardModel.ModelPreviewSize, uiCamera.transform);
        cardAwakePreview.model.SetActive(false);
    }

    public void AwakeWindowHighAction(fsm.State _state)
    {

    }

    public void AwakeWindowHighExit(fsm.State _enter, fsm.State _Exit)
    {
        // The finished tween is disabled; OverEnter later clears its callbacks and starts a new
        // fade on the same mask.
        ui_TweenAlpha.enabled = false;
    }

    /// <summary>
    /// Completion callback of the fade-in: it reveals the pre-awakening model and advances to
    /// AwakeModelPreview.
    /// </summary>
    void UIAlphaTweenComplete()
    {
        if (cardAwakePreview != null)
        {
            cardAwakePreview.model.SetActive(true);
        }

        toAwakeModelPreview.trigger = true;
    }

    public void AwakeModelPreviewEnter(fsm.State _enter, fsm.State _Exit)
    {
        deltaTime = 0;
        // With the default offset, a camera at z = 0 moves to z = -450.
        uiCamera.transform.localPosition = new Vector3(uiCamera.transform.localPosition.x, uiCamera.transform.localPosition.y, uiCamera.transform.localPosition.z - uiCameraOffset);
    }


    public void AwakeModelPreviewAction(fsm.State _state)
    {
        deltaTime += Time.deltaTime;
        // The model is held on screen for just over one second before the effect starts.
        if (deltaTime > 1f)
        {
            toEffectShow.trigger = true;
        }
    }

    public void AwakeModelPreviewExit(fsm.State _enter, fsm.State _Exit)
    {
        
    }

    void AwakeModelPreviewComplete()
    {
    }

    /// <summary>
    /// Starts the awakening effect for the whole remaining show, for example 3.5 + 6 = 9.5 seconds
    /// with the defaults. It starts a coroutine that swaps models after BeforeAwakeModelHideTime,
    /// and sets the shader to type 1 with factor 0.
    /// </summary>
    public void EffectShowEnter(fsm.State _enter, fsm.State _Exit)
    {
        deltaTime = 0;
        UIEffectControl.Instance.PlayEffect(AwakeEffectName, BeforeAwakeModelHideTime + AfterAwakeModelShowTime);
        // The swap runs on a separate coroutine, so EffectShowAction keeps updating the old model
        // until EffectShowCallBack replaces it.
        Launch.Coroutine(EffectShow());
        cardAwakePreview.model.SetActive(true);
        cardAwakePreview.render.material.SetInt("_TwneerType", 1);
        cardAwakePreview.render.material.SetFloat("_Factor", deltaTime);
    }

    IEnumerator EffectShow()
    {
        yield return new WaitForSeconds(BeforeAwakeModelHideTime);
        EffectShowCallBack();
    }
	

    public void EffectShowAction(fsm.State _state)
    {
        deltaTime += Time.deltaTime;
        // Turns the model 6 degrees about the up axis each frame while _Factor grows with elapsed
        // seconds.
        cardAwakePreview.model.transform.Rotate(Vector3.up, -6);
        cardAwakePreview.render.material.SetFloat("_Factor", deltaTime);
    }

    public void EffectShowExit(fsm.State _enter, fsm.State _Exit)
    {

    }

    /// <summary>
    /// Copies the current rotation, destroys the old preview and builds the post-awakening one with
    /// that rotation, so the turn appears continuous. The new model starts hidden and the machine
    /// moves to AfterAwakeModelPreview.
    /// </summary>
    void EffectShowCallBack()
    {
        Vector3 eulerAngles = new Vector3(cardAwakePreview.model.transform.localEulerAngles.x, cardAwakePreview.model.transform.localEulerAngles.y, cardAwakePreview.model.transform.localEulerAngles.z);
        CardAwakeModelPreview.DestroyPreview(uiCamera.transform);
        RefModel cardModel = RefModel.GetModel(afterAwakeCardData.ModelID);
        cardAwakePreview = CardAwakeModelPreview.CreatePreview(afterAwakeCardData, cardModel.ModelPreviewSize, uiCamera.transform);
        cardAwakePreview.model.transform.localEulerAngles = eulerAngles;
        cardAwakePreview.model.SetActive(false);
        toAfterAwakeModelPreview.trigger = true;
    }

    public void AfterAwakeModelPreviewEnter(fsm.State _enter, fsm.State _Exit)
    {
        deltaTime = 0;
        // The shader setup is skipped when no skinned renderer was found on the new model.
        if (cardAwakePreview.render != null)
        {
            cardAwakePreview.render.material.SetInt("_TwneerType", 2);
            cardAwakePreview.render.material.SetFloat("_Factor", deltaTime);
        } 
    }

    public void AfterAwakeModelPreviewAction(fsm.State _state)
    {
        deltaTime += Time.deltaTime;
        // The threshold is measured from the model swap. With the defaults, 6 - 3.5 = 2.5 seconds
        // of hiding makes the new model appear 6 seconds after EffectShowEnter.
        if (deltaTime > AfterAwakeModelShowTime - BeforeAwakeModelHideTime)
        {
            // The activeSelf check makes this block run only once: after the model is shown, the
            // Invoke and the timer reset are not repeated.
            if (!cardAwakePreview.model.activeSelf)
            {
                cardAwakePreview.model.SetActive(true);
                // The Invoke is by method name, so renaming AfterAwakePrivewComplete would
                // silently stop the sequence here.
                Invoke("AfterAwakePrivewComplete", AfterAwakeModelHideTime);
                // Restarts the timer so _Factor ramps from 0 once the model is visible.
                deltaTime = 0;
            }
        }

        if (cardAwakePreview.model.activeSelf)
        {
            if (cardAwakePreview.render!=null)
            {
                cardAwakePreview.render.material.SetFloat("_Factor", deltaTime);
            }

            cardAwakePreview.model.transform.Rotate(Vector3.up, -6);
        }
    }

    public void AfterAwakeModelPreviewExit(fsm.State _enter, fsm.State _Exit)
    {
        // The turn goes to y = -180 when y is in [0, 180) and to 180 otherwise. For example, y =
        // 90 tweens to -180 and y = 270 tweens to 180 over one second.
        if (cardAwakePreview.model.transform.localEulerAngles.y >= 0f && cardAwakePreview.model.transform.localEulerAngles.y < 180f)
        {
            TweenEuler.Begin(cardAwakePreview.model, 1f, new Vector3(0,-180,0));
        }
        else
        {
            TweenEuler.Begin(cardAwakePreview.model, 1f, new Vector3(0, 180, 0));
        }
    }

    void AfterAwakePrivewComplete()
    {
        toOver.trigger = true;
    }

    /// <summary>
    /// Clears the fade-in callbacks so UIAlphaTweenComplete cannot fire again, then fades the mask
    /// to 0 over two seconds and calls CardDetailShow at the end.
    /// </summary>
    public void OverEnter(fsm.State _enter, fsm.State _Exit)
    {
        ui_TweenAlpha.onFinished.Clear();
        ui_TweenAlpha = TweenAlpha.Begin(cardDetailWindowMask.gameObject, 2f, 0);
        ui_TweenAlpha.AddOnFinished(CardDetailShow);
		
		ui_TweenAlpha.PlayForward();
    }

    public void OverAction(fsm.State _state)
    {

    }

    public void OverExit(fsm.State _enter, fsm.State _Exit)
    {

    }

    /// <summary>
    /// Passes AwakeEffectName, so the branch in AwakeEffectFinished is always taken from here.
    /// </summary>
    void CardDetailShow()
    {
        cardDetailWindowMask.gameObject.SetActive(false);
        ui_TweenAlpha.onFinished.Clear();
        AwakeEffectFinished(AwakeEffectName);
    }

    void AwakeEffectFinished(string _effectName)
    {
        if (_effectName == AwakeEffectName)
        {
            // Adding uiCameraOffset reverses the subtraction made in AwakeModelPreviewEnter.
            uiCamera.transform.localPosition = new Vector3(uiCamera.transform.localPosition.x, uiCamera.transform.localPosition.y, uiCamera.transform.localPosition.z + uiCameraOffset);
            cardAwakePreview.model.SetActive(false);
            CardAwakeModelPreview.DestroyPreview(uiCamera.transform);
            // The completion effect is placed at the background container's world position, found
            // in AwakeWindowHighEnter.
            UIEffectControl.Instance.PlayLocateEffect(AwakeCompleteEffectName, 0f, null, Bg_Content.transform.position);
            toEnd.trigger = true;
        }
    }

    /// <summary>
    /// Clears the pending triggers, removes the tween component and stops the machine before
    /// opening the success window with the detail window's last and current cards.
    /// </summary>
    public void EndEnter(fsm.State _enter, fsm.State _Exit)
    {
        toAfterAwakeModelPreview.trigger = false;
        toAwakeModelPreview.trigger = false;
        toAwakeWindowHigh.trigger = false;
        toEffectShow.trigger = false;
        toEnd.trigger = false;
        Destroy(ui_TweenAlpha);
        stateMachine.Stop();
        BaseWindowWrapper<WakeUpSuccessWindow>.instance.OpenWindow(BaseWindowWrapper<CardDetailWindow>.instance.lastCard, BaseWindowWrapper<CardDetailWindow>.instance.currentCard);
    }
}
