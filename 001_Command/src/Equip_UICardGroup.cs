/*
 * One card cell in the carousel: a top object that moves with the scroll, and an inner
 * "GameObject" child that is scaled and handed to the base card view. The viewer's Tick recomputes
 * its scale from the horizontal distance to the panel centre. ScrollToCenter brings it to the
 * middle, and the detail click handler is attached while the viewer has it selected.
 */
using UnityEngine;

public class Equip_UICardGroup : ViewCardGroup
{
    public GameObject topCardView;
    public GameObject scaleGO;
    public Equip_CardListViewer equip_CardListViewer;
    public CardInfo card;
    public int idx;
    private UICenterOnChild center;
    private UIPanel panel;
    private UIButtonEx btnClick;
    public override void InitGroup(GameObject _parent)
    {
        topCardView = _parent;
        scaleGO = _parent.transform.FindChild("GameObject").gameObject;
        // The base class is initialised on the inner child, so scaling scaleGO scales the whole
        // card view.
        base.InitGroup(scaleGO);
        center = NGUITools.FindInParents<UICenterOnChild>(topCardView);
        panel = NGUITools.FindInParents<UIPanel>(topCardView);
    }

    public void SetCardGroup(CardInfo _card, BaseWindow _window)
    {
        base.SetCardGroupValue(_card, _window);
        // card is what the viewer matches in GetCardGroup and reports on selection; null marks an
        // empty group.
        this.card = _card;
    }

    public void refeshScale()
    {
        float _offSetX = equip_CardListViewer.leftOffset;
        float _centerX = equip_CardListViewer.centerX;
        float _posX = topCardView.transform.localPosition.x + _offSetX;
        // Scale falls linearly from 0.95 at the centre, losing 0.25 over (centerX - 195) units,
        // then is clamped to 0.7–0.95. Example: centerX 480 gives 0.25/285 per unit, so 142.5 away
        // gives 0.825 and 285 or more away gives 0.7.
        float _scale = 0.95f - ((0.25f / (_centerX - 195))) * Mathf.Abs(_posX - _centerX);
        _scale = Mathf.Clamp(_scale, 0.7f, 0.95f);
        scaleGO.transform.localScale = new Vector3(_scale, _scale);
    }

    public void Tick()
    {
        refeshScale();
    }

    public void ScrollToCenter()
    {
        // A UICenterOnChild in the parents takes priority; if it exists but is disabled, nothing
        // happens.
        if (center != null)
        {
            if (center.enabled)
            {
                center.CenterOn(topCardView.transform);
            }
        }
        else if (panel != null && panel.clipping != UIDrawCall.Clipping.None)
        {
            UIScrollView scrollView = panel.GetComponent<UIScrollView>();
            // The negated panel-space position of the item is the panel offset that centres it;
            // axes the scroll view cannot move keep their current value.
            Vector3 vec = -panel.cachedTransform.InverseTransformPoint(topCardView.transform.position);
            if (!scrollView.canMoveHorizontally)
            {
                vec.x = panel.cachedTransform.localPosition.x;
            }
            if (!scrollView.canMoveVertically)
            {
                vec.y = panel.cachedTransform.localPosition.y;
            }
            SpringPanel.Begin(panel.cachedGameObject, vec, 6f);
        }
    }

    public void RemoveOnClickEvent()
    {
        if (btnClick != null)
        {
            // Clear removes every onClick delegate, not only the one AddOnClickEvent set.
            btnClick.onClick.Clear();
        }
    }

    public void AddOnClickEvent()
    {
        btnClick = NGUITools.AddMissingComponent<UIButtonEx>(topCardView);
        // EventDelegate.Set replaces the onClick list with this one delegate, so calling this on
        // each clip move does not add duplicates.
        EventDelegate.Set(btnClick.onClick, () =>
        {
            if(EquipWindow.onToggleCardDetail != null && card != null)
            {
                EquipWindow.onToggleCardDetail(card);
            }
        });
    }
}
