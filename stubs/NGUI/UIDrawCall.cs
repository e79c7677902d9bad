// Replacement for the NGUI interface library, written for this project: UIDrawCall, here only the
// clipping kinds of a panel (nothing is drawn).
public class UIDrawCall
{
    public enum Clipping { None, SoftClip }
}
