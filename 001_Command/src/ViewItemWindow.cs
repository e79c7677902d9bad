/*
 * Displays a read-only list of rewards under a title. SetData rebuilds one ItemGroup per reward
 * under the grid, each showing an item tip when tapped. It then repositions the grid and resizes
 * the backing widget to fit. SetTitle only changes the heading.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using RenreVio;
using c2g;
using Object = UnityEngine.Object;

/**
 * @file	Code/Game/Windows/Common/ViewItemWindow.cs.
 *
 * @brief	Implements the view item window class.
 */

//=======================================================================//
//  查看物品
//=======================================================================//
public class ViewItemWindow : BaseWindowWrapper< ViewItemWindow >
{
    private UILabelEx title;
    private UIWidget parent = null;
    private UITable itemGrid;
    private UIPanel itemPanel = null;
    /// <summary>
    /// Groups built by the last non-empty SetData; the next non-empty call destroys and replaces
    /// them.
    /// </summary>
    private List< ItemGroup > rewardList = new List< ItemGroup >();

    public ViewItemWindow()
    {
    }

    protected override void OnInitUIControlLogic()
    {
        this.title = this.uiPrefab.GetChildControl< UILabelEx >( "Container_PopUpBG/Lbl_Title" );
        this.parent = this.uiPrefab.GetChildControl<UIWidget>("AttachmentExample");
        this.itemGrid = this.uiPrefab.GetChildControl<UITable>("AttachmentExample/ItemGrid");
        this.itemPanel = this.uiPrefab.GetChildControl<UIPanel>("AttachmentExample");

        this.subUIPanels.Add(this.itemPanel);
        this.subUIPanels.Add(this.itemPanel);

        rewardList.Clear();
    }

    protected override void OnPreOpen()
    {
        base.OnPreOpen();
    }

    protected override void OnOpen()
    {
        base.OnOpen();
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    public void SetTitle( string _title ) {
        title.text = _title;
    }

    public void SetData( List< RewardStruct > rewardStructList ) {
        // An empty list is ignored, so the previously shown rewards stay in place.
        if ( rewardStructList.Count == 0 ) {
            return;
        }

        for ( int i = 0; i < rewardList.Count; ++i ) {
            // Each group's effect is stopped before its object is destroyed.
            UIWidgetEffect.StopEffect( rewardList[ i ].parent );
            rewardList[ i ].parent.Destroy();
        }

        rewardList.Clear();
        for ( int i = 0; i < rewardStructList.Count; ++i ) {
            RewardStruct rewardStruct = rewardStructList[ i ];
            ItemGroup reward = new ItemGroup();
            reward.InitGroup( NGUITools.AddChild( itemGrid.gameObject, Singleton< CommonControlMgr >.Instance.PrefabItem ) );
            reward.SetGroupValue( rewardStruct , false );

            reward.UseItemTips( UIWidget.Pivot.Top );

            rewardList.Add( reward );
        }

        this.itemGrid.Reposition();

        ResizeHeight();
    }

    private void ResizeHeight() {
        Bounds bounds = NGUIMath.CalculateRelativeWidgetBounds( this.itemGrid.transform );
        // Height is the grid's content height plus 60, or 0 for an empty grid; a 150-unit grid
        // gives 210.
        int height = bounds.size.y > 0 ? 60 + (int)bounds.size.y : 0;

        this.parent.height = height;
        Vector2 pivot = NGUIMath.GetPivotOffset( UIWidget.Pivot.Top );
        Vector2 offset = this.parent.pivotOffset;
        // Offset from the parent's pivot to the centre of its top edge; the grid is then shifted
        // left by the bounds' half-width and placed 30 below that edge.
        Vector2 localPosition = new Vector2((pivot.x - offset.x) * parent.width,(pivot.y - offset.y) * parent.height);
        this.itemGrid.transform.localPosition = new Vector3( localPosition.x - bounds.extents.x, localPosition.y - 30);

        for ( int i = 0; i < rewardList.Count; ++i ) {
            int quality = rewardList[ i ].itemData.quality;
            // Items of quality 4 and above receive the top-article card effect.
            if ( quality >= 4 ) {
                UIWidgetEffect.BeginEffect( this, "UI_Card_TopArticle", rewardList[ i ].parent, false );
            }
        }
    }

}
