// Replacement for the NGUI interface library, written for this project: UIBasicSprite, the
// common part of sprites and textures.
public class UIBasicSprite : UIWidget
{
    /// <summary>How the image fills the widget. Chip and Track are this project's own kinds (card
    /// chip frames).</summary>
    public enum Type { Simple, Sliced, Filled, Advanced, Chip, Track }

    public Type type;
}
