// Replacement for the NGUI interface library, written for this project: UITexture, a widget that
// shows a whole texture.
using UnityEngine;

public class UITexture : UIBasicSprite
{
    public Texture mainTexture;

    public Material material;
}
