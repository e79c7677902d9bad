/*
 * Makes a clickable guild building. At Awake it collects the shared materials of its child
 * renderers, skipping particle systems and renderers with no material, and it turns outline,
 * highlight and rim-light shader properties on or off for all of them. Clicks are passed to the
 * guild stage controller.
 */
using UnityEngine;
using System.Collections.Generic;

public class GuildBuilding : MonoBehaviour
{
    [System.NonSerialized]
    public Transform nameTrans;

    List<Material> outLineList = new List<Material>();
    void Awake()
    {
        Renderer[] findList = GetComponentsInChildren<Renderer>();
        for (int i = 0, max = findList.Length; i < max; ++i)
        {
            if (findList[i].GetComponent<ParticleSystem>() != null || findList[i].sharedMaterial == null)
                continue;

            // sharedMaterial is the material asset itself, so Outline also changes any other
            // object that uses it.
            outLineList.Add(findList[i].sharedMaterial);
        }
        nameTrans = transform.FindChild("Name");
    }

    public void OnClick()
    {
        GuildStage.guildControl.ClickBuilding(this);
    }

    public void Outline(bool flag)
    {
        for (int i = 0, max = outLineList.Count; i < max; ++i)
        {
            var item = outLineList[i];
            item.SetFloat("_OutlineOnOff", flag ? 1 : 0);
            // Highlight works the other way: 0 when outlined and 1 otherwise.
            item.SetFloat("_HighlightColor", flag ? 0 : 1);
            item.SetFloat("_RimlightOnOff", flag ? 1 : 0);
        }
    }
}
