// Replacement for the NGUI interface library, written for this project: UIRoot, the top of the
// interface tree, with its design height.
using UnityEngine;

public class UIRoot : MonoBehaviour
{
    public int manualHeight = 720;
}
