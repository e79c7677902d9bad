using UnityEngine;

/// <summary>
/// One prize slot of the crystal-draw wheel: the item, the wheel position (drawGrid) it stands
/// on, and the highlight toggle that the spin moves round.
/// </summary>
public class DrawItemGroup : ItemGroup
{
    public int drawGrid;
    public UIToggle toggleView;

    public override void InitGroup(GameObject _parent)
    {
        base.InitGroup(_parent);
        toggleView = _parent.GetComponent<UIToggle>();
    }

    public void SetDrawGrid(int _grid)
    {
        drawGrid = _grid;
    }
}
