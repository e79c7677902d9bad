/*
 * Builds and removes a rotating model preview under a given transform. CreatePreview reuses the
 * CardAwakeModelPreview component on that transform, adding it when missing. It only loads a model
 * when none is held. It parents the model under a StandPoint child, swaps in the preview material
 * while keeping the original texture, aligns the model vertically, and loops the first animation.
 * DestroyPreview releases these objects but keeps the component, so the next CreatePreview builds
 * afresh.
 */
using UnityEngine;

public class CardAwakeModelPreview : MonoBehaviour
{
  
    public GameObject model;
    public GameObject standPoint;
    public Animation anim;
    /// <summary>
    /// Update and CreatePreview only ever play index 0; animIndex is reset to 0 on each build.
    /// </summary>
    public static string[] animTypeArray = { "Idle_1", "Victory_1" };
       public static int animIndex = 0;
    public SkinnedMeshRenderer render;

	void Start () 
    {
	
	}
	
	// Update is called once per frame
	void Update () 
    {
        // Restarts the first clip whenever the animation stops, keeping the preview animated.
        if (anim != null && !anim.isPlaying)
        {
            anim.Play(animTypeArray[0]);
        }
	}

    /// <summary>
    /// Returns the component with no model when the card is null, its model record is missing, or
    /// the mob load fails. A call made while a model is still held returns that model unchanged.
    /// </summary>
    public static CardAwakeModelPreview CreatePreview(RefCard _card, float _modelSize, Transform _point, int _sorting=0)
    {
        CardAwakeModelPreview previewChip = NGUITools.AddMissingComponent<CardAwakeModelPreview>(_point);

        if (_card == null)
        {
            return previewChip;
        }

        RefModel cardModel = RefModel.GetModel(_card.ModelID);
        if (cardModel == null)
        {
            return previewChip;
        }
		
        if (previewChip.model == null)
        {
            previewChip.standPoint = new GameObject("StandPoint");
            previewChip.standPoint.transform.parent = _point.transform;

            previewChip.standPoint.transform.localPosition = new Vector3(0, 0, 0);
            previewChip.standPoint.transform.localScale = Vector3.one;

            GameObject go = previewChip.model = Singleton<LocalAssetMgr>.Instance.Load_Mob(cardModel.Name);

            if (go != null)
            {
                Renderer[] renders = go.GetComponentsInChildren<Renderer>();
                // Every child renderer gets the requested sorting order, default 0.
                foreach (Renderer render in renders)
                {
                    render.sortingOrder = _sorting;
                }
            }

            // A failed load leaves the preview empty.
            if (go == null)
            {
                return previewChip;
            }
            Animation animation = previewChip.anim = go.transform.GetComponentInChildrenFast<Animation>();
            go.name = "AwakePreview_" + cardModel.Name;
            go.transform.parent = previewChip.standPoint.transform;

			 // The skinned renderer is looked up at the path Name/Name inside the loaded model.
			 previewChip.render = go.GetChildControl<SkinnedMeshRenderer>(cardModel.Name + '/' + cardModel.Name);
            if (previewChip.render != null)
            {
                // The texture is read from the shared material before the swap, so the new preview
                // material shows the same skin.
                Texture tex = previewChip.render.sharedMaterial.mainTexture;
                previewChip.render.material = Resources.Load<Material>("Materials/CardAwakePreview");
                previewChip.render.material.mainTexture = tex;
            }
			
            go.transform.localScale *= _modelSize;
            go.transform.localEulerAngles = new Vector3(0, 180, 0);
            go.transform.localPosition = Vector3.zero;
            Transform standBone = CommonUtility.GetBone(go, cardModel.Name);
            CommonUtility.GetRunEffect(go);
            // Lowers StandPoint by the bone's world height, which moves the bone to world y = 0.
            // For example, StandPoint at y = 2 with the bone at 3.2 moves to -1.2, bringing the
            // bone to 0.
            previewChip.standPoint.transform.position = new Vector3(previewChip.standPoint.transform.position.x, previewChip.standPoint.transform.position.y - standBone.position.y, previewChip.standPoint.transform.position.z);

            // AlwaysAnimate keeps the animation running even when the renderer is culled.
            animation.cullingType = AnimationCullingType.AlwaysAnimate;

            animIndex = 0;
            animation.playAutomatically = false;
            animation.Play(animTypeArray[0]);
            animation.wrapMode = WrapMode.Loop;

            // Moving the model to the NGUI layer lets the UI camera it hangs under render it.
            NGUITools.SetLayer(go, Layer.NGUILayer);

        }

        return previewChip;
    }

    /// <summary>
    /// A null transform or a missing component does nothing. References are cleared after
    /// destroying, so later model or render checks see null.
    /// </summary>
    public static void DestroyPreview(Transform _point)
    {
        if (_point == null)
        {
            return;
        }

        CardAwakeModelPreview previewChip = _point.GetComponent<CardAwakeModelPreview>();

        if (previewChip != null)
        {
            if (previewChip.render != null)
            {
                previewChip.render.material = null;
                previewChip.render = null;
            }

            if (previewChip.model != null)
            {
                UnityEngineExtends.Destroy(previewChip.model);
                previewChip.model = null;
            }

            if (previewChip.standPoint != null)
            {
                UnityEngineExtends.Destroy(previewChip.standPoint);
                previewChip.standPoint = null;
            }
        }
    }
}
