// Replacement for the NGUI interface library, written for this project: UIDragScrollView marks an
// item whose drags scroll its scroll view (drags are not simulated here).
using UnityEngine;

public class UIDragScrollView : MonoBehaviour
{
    public UIScrollView scrollView;
}
