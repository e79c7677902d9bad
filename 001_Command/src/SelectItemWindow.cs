/*
 * Lets the player choose one item from a reward list and sends that choice to the server. SetData
 * with an item id looks up the first entry of that item's reward list and builds one clickable
 * BagItemGroup per reward under the grid. Clicking a group stores it as the selection and moves
 * the highlight sprite onto it. The OK button sends the stored item id with the chosen item's data
 * through ItemMgr and closes the window. Opening clears the selection, and while the window is
 * open the global return action closes it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using RenreVio;
using c2g;
using Object = UnityEngine.Object;

/**
 * @file	Code/Game/Windows/Common/SelectItemWindow.cs.
 *
 * @brief	Implements the select item window class.
 */

//=======================================================================//
//  选择指定物品
//=======================================================================//
public class SelectItemWindow : BaseWindowWrapper< SelectItemWindow >
{
    public UIButton close;

    private UIWidget parent = null;
    private UITable itemGrid;
    private UIPanel itemPanel = null;

    /// <summary>
    /// Item groups currently built under the grid; each non-empty SetData destroys them before
    /// building new ones.
    /// </summary>
    private List< BagItemGroup > rewardList = new List< BagItemGroup >();

    private BagItemGroup selectReward = null;
    /// <summary>
    /// Item id sent with the choice; only the int overload of SetData sets it.
    /// </summary>
    private int selectItemId;

    private UISprite sptSelect = null;

    public SelectItemWindow()
    {
        ;
    }

    protected override void OnInitUIControlLogic()
    {
        this.close = this.uiPrefab.GetChildControl<UIButton>("Btn_OK");
        this.parent = this.uiPrefab.GetChildControl<UIWidget>("AttachmentExample");
        this.itemGrid = this.uiPrefab.GetChildControl<UITable>("AttachmentExample/ItemGrid");
        this.itemPanel = this.uiPrefab.GetChildControl<UIPanel>("AttachmentExample");
        sptSelect = this.uiPrefab.GetChildControl<UISprite>("Spt_Select");

        EventDelegate.Set(this.close.onClick, this.OnSureClick);

        subUIPanels.Add(this.itemPanel);
        subUIPanels.Add(this.itemPanel);

        rewardList.Clear();
    }

    protected override void OnPreOpen()
    {
        base.OnPreOpen();

        // Paired with the Remove in OnPreClose, so the return action closes this window only while
        // it is open.
        EventDelegate.Add(Launch.OnClickReturn, DoClose);
    }

    protected override void OnPreClose()
    {
        base.OnPreClose();

        EventDelegate.Remove(Launch.OnClickReturn, DoClose);

    }

    protected override void OnOpen()
    {
        base.OnOpen();
        // A selection from a previous opening is dropped, so OK asks for a new choice.
        selectReward = null;
        sptSelect.enabled = false;
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    public void SetData( int _selectItemId ) {
        selectItemId = _selectItemId;
        RefItem refItem = RefItem.GetRefItem( selectItemId );
        if ( refItem == null ) {
            UnityEngine.Debug.LogError( "无效的物品表" );
            return;
        }

        if ( refItem.RewardList.Count == 0 ) {
            UnityEngine.Debug.LogError( "无可选物品" );
            return;
        }

        // Only the first entry of the item's RewardList is used.
        SetData( RefReward.GetRewardList( refItem.RewardList[ 0 ] ) );
    }

    public void SetData( List< RewardStruct > rewardStructList ) {
        // An empty list returns before anything is destroyed, so the previous items stay on
        // screen.
        if ( rewardStructList.Count == 0 ) {
            return;
        }

        for ( int i = 0; i < rewardList.Count; ++i ) {
            UIWidgetEffect.StopEffect( rewardList[ i ].parent );
            rewardList[ i ].parent.Destroy();
        }

        rewardList.Clear();

        for ( int i = 0; i < rewardStructList.Count; ++i ) {
            RewardStruct rewardStruct = rewardStructList[ i ];
            BagItemGroup reward = new BagItemGroup();
            reward.InitGroup( NGUITools.AddChild( itemGrid.gameObject, Singleton< CommonControlMgr >.Instance.PrefabItem ) );
            reward.SetData( rewardStruct );

            reward.UseItemTips( UIWidget.Pivot.Top );
            // The lambda captures this iteration's reward, so each click selects its own group and
            // places the highlight at that group's position.
            reward.SetOnClickCall( () => {
                selectReward = reward;
                sptSelect.enabled = true;
                sptSelect.transform.position = reward.parent.transform.position;
            }, false );

            rewardList.Add( reward );
        }

        this.itemGrid.Reposition();

        ResizeHeight();
    }

    private void ResizeHeight() {
        Bounds bounds = NGUIMath.CalculateRelativeWidgetBounds( this.itemGrid.transform );
        // Adds 60 to the content height, or collapses to 0 when the grid is empty: a 200-unit grid
        // gives a 260-unit parent.
        int height = bounds.size.y > 0 ? 60 + (int)bounds.size.y : 0;

        this.parent.height = height;
        Vector2 pivot = NGUIMath.GetPivotOffset( UIWidget.Pivot.Top );
        Vector2 offset = this.parent.pivotOffset;
        // Finds the parent's top centre relative to its pivot; with NGUI's Top offset (0.5, 1) and
        // a centred pivot (0.5, 0.5) on a 260-high parent this is (0, 130), and the grid is placed
        // at the bounds' half-width to the left of that and 30 below it.
        Vector2 localPosition = new Vector2((pivot.x - offset.x) * parent.width,(pivot.y - offset.y) * parent.height);
        this.itemGrid.transform.localPosition = new Vector3( localPosition.x - bounds.extents.x, localPosition.y - 30);

        for ( int i = 0; i < rewardList.Count; ++i ) {
            int quality = rewardList[ i ].itemData.quality;
            // Items of quality 4 or more get the top-article card effect, which the next non-empty
            // SetData stops.
            if ( quality >= 4 ) {
                UIWidgetEffect.BeginEffect( this, "UI_Card_TopArticle", rewardList[ i ].parent, false );
            }
        }
    }

    private void OnSureClick() {
        // OK without a selection shows the SelectItemFirst message and keeps the window open.
        if ( selectReward == null ) {
            GameMessage.ShowMessage( "SelectItemFirst" );
            return;
        }

        Singleton< ItemMgr >.Instance.Send_SelectItem( selectItemId, selectReward.itemData );
        this.DoClose();
    }

}
