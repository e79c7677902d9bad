/*
 * Lets the player pick one of three chests to reveal a reward. OpenGuessChest checks the data,
 * hides the confirm button and opens the window; OnOpen builds a ChestGroup with an opening effect
 * for each chest widget. When a chest's animation pauses, that chest becomes clickable. Picking
 * one resumes its animation, shows obtainReward and removes every click handler. Its effect
 * callback plays a second effect, and when that finishes OtherChestEffect opens the rare card view
 * and reveals the other chests' rewards. OnClose destroys the item objects and empties the list,
 * so the next open builds them again.
 */
using System.Collections.Generic;
using UnityEngine;

public class GuessChestWindow : BaseWindowWrapper<GuessChestWindow>
{
    private UIButton buttonConfirm;

    private List<ChestGroup> chestList = new List<ChestGroup>();
    private ChestGroup selectChest;
    private GuessChestData guessData;

    protected override void OnInitUIControlLogic()
    {
        base.OnInitUIControlLogic();

        buttonConfirm = uiPrefab.GetChildControl<UIButton>("Btn_Confirm");

        // Confirm closes this window and sets isEscape on ArenaResultWindow.
        EventDelegate.Set(buttonConfirm.onClick, delegate ()
        {
            DoClose();
            ArenaResultWindow.instance.isEscape = true;
        });

        subUIPanels.Add(uiPanel);
    }

    protected override void OnPreOpen()
    {
        base.OnPreOpen();
    }

    protected override void OnOpen()
    {
        base.OnOpen();

        AddChestGroup("GuessChest1");
        AddChestGroup("GuessChest2");
        AddChestGroup("GuessChest3");
    }

    protected override void OnPreClose()
    {
        base.OnPreClose();
    }

    protected override void OnClose()
    {
        base.OnClose();

        // Destroys the item objects added under each chest widget, so the next OnOpen can add
        // fresh ones.
        for (int i = 0; i < chestList.Count; i++)
        {
            chestList[i].item.parent.Destroy();
        }
        chestList.Clear();
    }

    private void AddChestGroup(string _wigetName)
    {
        GameObject go = uiPrefab.GetChildControl<Transform>(_wigetName).gameObject;
        GameObject effect = UIWidgetEffect.BeginEffect(this, "UI_ChestsEffect_1", go.gameObject, false).gameObject;
        chestList.Add(new ChestGroup(go, effect));
    }

    private void SelectChest(ChestGroup _chest)
    {
        selectChest = _chest;
        Unity.ChangeObjectAnimSpeed(_chest.chest, 1);
        _chest.item.SetGroupValue(guessData.obtainReward);
        _chest.item.parent.BeginTween();
        _chest.SelectChest();

        buttonConfirm.gameObject.SetActive(true);

        // Clearing every chest's click list means only one chest can be picked.
        for (int i = 0; i < chestList.Count; i++)
        {
            chestList[i].selectEvent.onClick.Clear();
        }
    }

    private void OtherChestEffect()
    {
        BaseWindowWrapper<RareCardViewWindow>.instance.OpenRareCardView(new List<RewardStruct>() { selectChest.item.itemData });
        int index = 0;
        // index advances only for chests that were not picked, so with three chests otherRewards
        // entries 0 and 1 are used.
        for (int i = 0; i < chestList.Count; i++)
        {
            if (chestList[i] != selectChest)
            {
                chestList[i].item.SetGroupValue(guessData.otherRewards[index]);
                // Non-picked items rise to y 40 instead of the 150 set in the constructor.
                chestList[i].tween.to = new Vector3(0, 40, 0);
                chestList[i].item.parent.BeginTween();
                Unity.ChangeObjectAnimSpeed(chestList[i].chest, 1);
                index++;
            }
        }
    }

    public void OpenGuessChest(GuessChestData _data)
    {
        // Needs the obtained reward and at least two other rewards for the two chests that are not
        // picked; otherwise the window is not opened.
        if (_data.obtainReward == null || _data.otherRewards.Count < 2) return;
        buttonConfirm.gameObject.SetActive(false);
        guessData = _data;
        DoOpen();
    }

    public class ChestGroup
    {
        public UIEventTrigger selectEvent;
        public GameObject chest;
        public ControlChests chestAnim;
        public ItemGroup item;
        public TweenPosition tween;

        /// <summary>
        /// Adds a click trigger to the chest widget and a ControlChests to the effect's Animation,
        /// and registers a one-shot pause callback. It then adds an item under the widget with a
        /// move to (0,150,0) and a fade from 0 to 1, both after 0.25 s and ignoring time scale.
        /// ResetTween holds both tweens until BeginTween is called.
        /// </summary>
        public ChestGroup(GameObject _go, GameObject _effect)
        {
            selectEvent = _go.AddMissingComponent<UIEventTrigger>();
            chest = _effect;
            chestAnim = _effect.GetComponentInChildrenFast<Animation>().AddMissingComponent<ControlChests>();
            EventDelegate.Add(chestAnim.pauseCall, PauseAnimation, true);
            item = new ItemGroup();
            item.InitGroup(_go.AddChild(Singleton<CommonControlMgr>.Instance.PrefabItem));
            item.UseItemTips(UIWidget.Pivot.Top);
            tween = TweenPosition.Begin(item.parent, 0.5f, new Vector3(0, 150, 0));
            TweenAlpha alphaTween = TweenAlpha.Begin(item.parent, 0.5f, 1);
            tween.delay = alphaTween.delay = 0.25f;
            tween.ignoreTimeScale = alphaTween.ignoreTimeScale = true;
            alphaTween.from = 0;
            item.parent.ResetTween();
        }

        /// <summary>
        /// Freezes the chest animation and only then lets a click select this chest.
        /// </summary>
        private void PauseAnimation()
        {
            Unity.ChangeObjectAnimSpeed(chest, 0);
            EventDelegate.Add(selectEvent.onClick, delegate () { BaseWindowWrapper<GuessChestWindow>.instance.SelectChest(this); });
        }

        public void BeginEffect()
        {
            UINormalEffect effect = UINormalEffect.BeginEffect(BaseWindowWrapper<GuessChestWindow>.instance, "UI_ChestsEffect_2", item.parent, 0, 1, false);
            EventDelegate.Add(effect.OnFinished, BaseWindowWrapper<GuessChestWindow>.instance.OtherChestEffect);
        }

        /// <summary>
        /// One-shot: the second effect starts when the chest animation's effect callback fires.
        /// </summary>
        public void SelectChest()
        {
            EventDelegate.Add(chestAnim.effectCall, BeginEffect, true);
        }
    }
}
