/*
 * Shared base for camera image effects: Start turns the component off when image effects or its
 * shader are unsupported, subclasses get a material built lazily from the shader, and OnDisable
 * destroys it.
 */
using UnityEngine;

[RequireComponent(typeof(Camera))]
[AddComponentMenu("")]
public class CC_Base : MonoBehaviour
{
    public Shader shader;
    protected Material _material;

    public static bool IsLinear
    {
        get { return QualitySettings.activeColorSpace == ColorSpace.Linear; }
    }

    protected virtual void Start()
    {
        if (!SystemInfo.supportsImageEffects)
        {
            enabled = false;
            return;
        }

        if (!shader || !shader.isSupported)
        {
            enabled = false;
        }
    }

    protected Material material
    {
        get
        {
            if (_material == null)
            {
                _material = new Material(shader);
                // Hidden and unsaved, so only OnDisable frees it; once destroyed, Unity's null
                // check is true and the next access builds a fresh one.
                _material.hideFlags = HideFlags.HideAndDontSave;
            }
            return _material;
        }
    }

    protected virtual void OnDisable()
    {
        if (_material)
        {
            DestroyImmediate(_material);
        }
    }
}
