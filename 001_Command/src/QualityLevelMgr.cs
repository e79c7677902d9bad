/*
 * Shows or hides a set of GameObjects meant for high graphics quality. OnEnable applies the
 * highTest flag, and SetQuality applies the current quality level together with the hardware
 * check.
 */
using UnityEngine;

public class QualityLevelMgr : MonoBehaviour
{

    public bool highTest = false;
    public System.Collections.Generic.List<GameObject> highQualityGo = new System.Collections.Generic.List<GameObject>();

    public void OnEnable()
    {
        foreach (GameObject go in highQualityGo)
        {
            if (go != null)
            {
                go.SetActive(highTest);
            }
        }
    }

    /// <summary>
    /// Objects are shown only at Simple, Good, Beautiful or Fantastic level on hardware where
    /// IsHighHardware is true. Any other level, or lower hardware, hides them, and null entries are
    /// skipped.
    /// </summary>
    public void SetQuality()
    {
        bool b = false;
        switch (Singleton<QualitySetting>.Instance.GetQualityLevel())
        {
            case QualitySetting.QualityLevel.Simple:
            case QualitySetting.QualityLevel.Good:
            case QualitySetting.QualityLevel.Beautiful:
            case QualitySetting.QualityLevel.Fantastic:
                b = true;
                break;
            default:
                b = false;
                break;
        }
        if (!Singleton<QualitySetting>.Instance.IsHighHardware())
        {
            b = false;
        }
        foreach (GameObject go in highQualityGo)
        {
            if (go != null)
            {
                go.SetActive(b);
            }
        }
    }

    /// <summary>
    /// Only empties the list; each object keeps whatever active state it last had.
    /// </summary>
    public void Clear()
    {
        highQualityGo.Clear();
    }



}
