using UnityEngine;

/// <summary>
/// Radial blur on the camera image, used while the camera closes in on a killed boss. The blur's
/// strength and centre go to the effect's material, which the renderer draws the image with;
/// Fadeout lowers the strength to nothing and then switches the effect off.
/// </summary>
[AddComponentMenu("")]
public class CC_RadialBlur : CC_Base
{
    public float strength = 0.1f;
    public Vector2 center = new Vector2(0.5f, 0.5f);
    public float fadeTime = 0.5f;

    public void IsOpen(bool _open)
    {
        StopCoroutine("FadeoutCO");
        SetAmount(strength);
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
            SetAmount(strength * (1f - (Time.time - start) / fadeTime));
            yield return null;
        }
        enabled = false;
    }

    void SetAmount(float _amount)
    {
        if (shader == null)
        {
            return;
        }
        material.SetFloat("_Amount", _amount);
        material.SetVector("_Center", new Vector4(center.x, center.y, 0f, 0f));
    }
}
