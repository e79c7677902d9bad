using UnityEngine;

/// <summary>
/// Radial blur on the camera image, used while the camera closes in on a killed boss. Fadeout
/// lowers the blur to nothing and then switches the effect off.
/// </summary>
[AddComponentMenu("")]
public class CC_RadialBlur : CC_Base
{
    public float strength = 0.1f;
    public Vector2 center = new Vector2(0.5f, 0.5f);
    public float fadeTime = 0.5f;

    // The blur in use, strength when open and falling to 0 while fading out.
    private float amount;

    public void IsOpen(bool _open)
    {
        StopCoroutine("FadeoutCO");
        amount = strength;
        enabled = _open;
    }

    public void Fadeout()
    {
        if (!enabled)
        {
            return;
        }
        StopCoroutine("FadeoutCO");
        StartCoroutine("FadeoutCO");
    }

    System.Collections.IEnumerator FadeoutCO()
    {
        float start = Time.time;
        while (Time.time - start < fadeTime)
        {
            amount = strength * (1f - (Time.time - start) / fadeTime);
            yield return null;
        }
        enabled = false;
    }

    protected virtual void OnRenderImage(RenderTexture _source, RenderTexture _destination)
    {
        material.SetFloat("_Amount", amount);
        material.SetVector("_Center", new Vector4(center.x, center.y, 0f, 0f));
        Graphics.Blit(_source, _destination, material);
    }
}
