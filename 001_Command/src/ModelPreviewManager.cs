/*
 * Keeps one manager object that creates and destroys ModelPreview cameras. The Instance getter
 * instantiates the manager prefab on first use, and Awake registers it and keeps it across scene
 * loads. Each preview node is added as a child, kept in previewPool and spaced along x. Destroyed
 * previews are counted, and Update unloads unused assets once enough destroys and time have built
 * up.
 */
using System.Collections.Generic;
using UnityEngine;

public class ModelPreviewManager : MonoBehaviour
{
	/// <summary>
	/// Previews destroyed since the last asset unload; together with deltaTime it drives the unload
	/// in Update.
	/// </summary>
	private int destoryCount = 0;
	private float deltaTime = 0;
	static private ModelPreviewManager instance;

	GameObject previewPrefab;
	/// <summary>
	/// Render texture size factor read by ModelPreview; 1 until SetPreviewModifier is called.
	/// </summary>
	private float rtModifier = 1f;
	private List<GameObject> previewPool = new List<GameObject>();

	public float RtModifier
	{
		get { return rtModifier; }
	}

	static public ModelPreviewManager Instance
	{
		get
		{
			// Instantiate runs Awake, which sets instance, so the return below gives the new
			// manager.
			if (instance == null)
			{
				GameObject prefab = Resources.Load("UIPrefab/ModelPreview/ModelPreviewMgr") as GameObject;
				Instantiate(prefab);
			}
			return instance;
		}
	}

	void Awake()
	{
		if (instance != null)
		{
			// A second manager removes itself at once so only the first stays.
			DestroyImmediate(gameObject); return;
		}

		previewPrefab = Resources.Load<GameObject>("UIPrefab/ModelPreview/MpCamera");

		instance = this;
		DontDestroyOnLoad(gameObject);
	}

	void Update()
	{
		deltaTime += RealTime.deltaTime;
		// deltaTime keeps growing with no destroys, so after a quiet minute the tenth destroy
		// triggers the unload on the next frame; both counters then reset.
		if (destoryCount >= 10 && deltaTime >= 30)
		{
			destoryCount = 0;
			deltaTime = 0;
			Resources.UnloadUnusedAssets();
		}
	}

	void SortPosition()
	{
		for (int i = 0, l = previewPool.Count; i < l; i++)
		{
			// Previews sit 100 units apart in pool order; after a removal the others keep their
			// places until the next create re-sorts them.
			previewPool[i].transform.localPosition = new Vector3(i * 100, 0, 0);
		}
	}

	/// <summary>
	/// Returns null when previews are switched off or _card is null. A failure inside the preview's
	/// setup is logged and the preview is torn down with its canvas.
	/// </summary>
	public ModelPreview CreateModelPreview(RefCard _card, UITexture _canvas, UITexture _bg = null, bool _useEffect = true, bool _defaultAnim = true, bool _defaultSound = false)
	{
		if (DebugWindow.ClosePreview)
			return null;

		if (_card == null)
			return null;

		RefModel refModel = RefModel.GetModel(_card.ModelID);

		var node = NGUITools.AddChild(gameObject, previewPrefab);

		previewPool.Add(node);

		var modelPreview = node.GetComponentInChildrenFast<ModelPreview>();
		// Without a canvas the render texture defaults to 1024 by 1024.
		Vector2 rtSize = _canvas == null ? new Vector2(1024, 1024) : new Vector2(_canvas.width, _canvas.height);

		try
		{
			modelPreview.CreateModelPreview(_card, rtSize, _canvas, _bg, refModel.ModelPreviewSize, _useEffect, _defaultAnim, _defaultSound);
			if (_canvas != null)
			{
				_canvas.gameObject.SetActive(true);
				_canvas.enabled = true;
			}
			SortPosition();
		}
		catch (System.Exception e)
		{
			Debug.LogException(e);
			Debug.LogError(string.Format("CreateModel card id: {0} failed!", _card.ID));
			DestroyModelPreview(modelPreview, null, _canvas);
		}

		return modelPreview;
	}

	/// <summary>
	/// Stops the preview's pending loads, releases its camera texture, removes its object from the
	/// pool and destroys it, then clears click and drag handlers on _control and hides _texture.
	/// </summary>
	public void DestroyModelPreview(ModelPreview _preview, GameObject _control = null, UITexture _texture = null)
	{
		if (_preview != null)
		{
			_preview.StopAllCoroutines();

            if (_preview.GetComponent<Camera>().targetTexture != null)
            {
                _preview.GetComponent<Camera>().targetTexture.Release();
            }

            previewPool.Remove(_preview.gameObject);
            Destroy(_preview.gameObject);
            destoryCount++;
            if (_control != null)
            {
                UIEventListener.Get(_control).onClick = null;
                UIEventListener.Get(_control).onDrag = null;
            }
            if (_texture != null)
            {
                _texture.mainTexture = null;
                _texture.gameObject.SetActive(false);
            }
		}
	}

	public void SetPreviewModifier(float _modifier)
	{
		// A modifier of 2 with a qualityRatio of 0.5 gives 1; only previews created afterward use
		// the new value.
		rtModifier = _modifier * Singleton<QualitySetting>.Instance.qualityRatio;
	}
}
