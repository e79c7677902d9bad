/*
 * Animates a gold coin that bounces twice from its start height, flies to a world point matched to
 * a UI element, and then hides after a short pause, calling back when done. Init places the shared
 * GoldEndPos target by converting the UI object's position to world space at the camera's
 * distance, and the Fly stage reads that target every frame. Update spins the coin and moves it
 * per stage, and EndHandle moves it to the next stage. Init needs trailRender, GoldEndPos.instance
 * and the end object.
 */
using UnityEngine;
using System;

public class GoldCoinCtrl : MonoBehaviour 
{
	public enum Stage
	{
		First,
		Second,
		Fly,
		WaitHide,
		End,
	}

	private const float Damping = 100;
	private const float BackRate = 0.3f;
	/// <summary>
	/// Seconds the coin rests on the target before the callback runs.
	/// </summary>
	private const float WaitHideTime = 0.1f;

	public float flyStartSpeed;
	public TrailRenderer trailRender;
	public float fireStartMinYSpeed = 20;
	public float frieStartMaxYSpeed = 30;
	/// <summary>
	/// The second bounce starts at this fraction of the first launch speed.
	/// </summary>
	public float secondRate= 0.8f;
	public float fireSpeedReduce = 10;
	public float fireAngleVertical = 5;
	public float flySpeedAdd = 10;
	public float flySpeedMax = 20;
	public float rotateYSpeed = 1400;
	public float minScale = 0.5f;
	public float reduceScaleRate = 0.5f;
	
	private float backYPos;
	private float fireAngleHorizontal = 360;
	private System.Action onEndEvent;
	private Vector3 curTargetPos = Vector3.zero;
	private bool isStart = false;
	private Stage stage;
	private float curWaitHideTime = 0;
	private GameObject endNguiGo;

	private float curFlySpeed;
	private float startYSpeed;
	private float curXSpeed;
	private float curYSpeed;
	private float curZSpeed;

	public void Init(Vector3 _startPos, GameObject _endGo, System.Action _onEndEvent)
	{
		// Both bounces use the start height as their floor.
		backYPos = _startPos.y;
		this.endNguiGo = _endGo;
		onEndEvent = _onEndEvent;
		RandomValue();

		gameObject.SetActive(true);
		isStart = true;
		stage = Stage.First;
		gameObject.transform.position = _startPos;
		curWaitHideTime = 0;
		trailRender.enabled = false;
		// The coin starts on the default layer and moves to the Gold layer when the flight begins.
		ChangeLayerRecursively(gameObject.transform, Layer.Default);
		// Puts the end marker in the world where the UI target appears, at the camera's current
		// distance.
		GoldEndPos.instance.gameObject.transform.position = UI3DWidgetManager.NguiToWorld(endNguiGo.transform.position, OrbitFollowCameraCtrl.inst.destDistance);
	}

	void RandomValue()
	{
		float curYSpeed = UnityEngine.Random.Range(fireStartMinYSpeed, frieStartMaxYSpeed);
		float curYAngle = UnityEngine.Random.Range(-fireAngleVertical, fireAngleVertical);
		float curZAngle = UnityEngine.Random.Range(0, fireAngleHorizontal);
		startYSpeed = curYSpeed;
		this.curYSpeed = startYSpeed;
		curXSpeed = Mathf.Tan(curYAngle * Mathf.Deg2Rad) * this.curYSpeed;
		curZSpeed = Mathf.Tan(curZAngle * Mathf.Deg2Rad) * curXSpeed;
	}

	void Update()
	{
		if(!isStart)
			return;
		// Spins at rotateYSpeed degrees per second in every active stage.
		transform.Rotate(new Vector3(0, rotateYSpeed, 0) * Time.deltaTime);
		switch (stage)
		{
			case Stage.First:
			case Stage.Second:
				Vector3 newPos = gameObject.transform.position + new Vector3(curXSpeed * Time.deltaTime, curYSpeed * Time.deltaTime, curZSpeed * Time.deltaTime);
				gameObject.transform.position = newPos;
				curYSpeed -= fireSpeedReduce * Time.deltaTime;
				// First and Second share this motion, and each ends when the coin drops below its
				// start height.
				if(newPos.y < backYPos)
					EndHandle();
				break;
			case Stage.WaitHide:
				curWaitHideTime += Time.deltaTime;
				if(curWaitHideTime > WaitHideTime)
					EndHandle();
				break;
			case Stage.Fly:
				curTargetPos = GoldEndPos.instance.gameObject.transform.position;
				Vector3 targetDir = curTargetPos - gameObject.transform.position;
				Vector3 newDir = targetDir.normalized;
				Vector3 curDir = gameObject.transform.forward;
				curDir = Vector3.Lerp(curDir, newDir, Damping * Time.deltaTime);
				curDir = curDir.normalized;
				Vector3 moveDis = curDir * curFlySpeed * Time.deltaTime;
				Vector3 newPosFly = gameObject.transform.position + moveDis;
				gameObject.transform.position = newPosFly;

				Vector3 newTargetDir = curTargetPos - newPosFly;
				newTargetDir.y = 0;
				newTargetDir.Normalize();

				curFlySpeed += flySpeedAdd * Time.deltaTime;
				curFlySpeed = Mathf.Min(curFlySpeed, flySpeedMax);

				if(Vector3.Angle(newDir, newTargetDir) >= 90 || (curTargetPos - gameObject.transform.position).sqrMagnitude <= 1)
					EndHandle();
				// Shrinks by reduceScaleRate per second, and leaves the scale as is once the next
				// size would fall below minScale. This still runs on the frame EndHandle switched
				// to WaitHide.
				float nowScale = gameObject.transform.localScale.x - Time.deltaTime * reduceScaleRate;
				if(nowScale < minScale)
				{
					return;
				}
				gameObject.transform.localScale = new Vector3(nowScale, nowScale, nowScale);
				break;
		}
	}

	/// <summary>
	/// First restarts the climb from the floor, Second starts the flight with the trail on, Fly
	/// snaps onto the target, and WaitHide runs the callback once, hides the coin and resets its
	/// scale.
	/// </summary>
	public void EndHandle()
	{
		switch (stage)
		{
			case Stage.First:
				// Example: a launch speed of 25 and secondRate 0.8 give 20 for the second bounce.
				curYSpeed = startYSpeed * secondRate;
				gameObject.transform.position = gameObject.transform.position.SetY(backYPos);
				stage = Stage.Second;
				break;
			case Stage.Second:
				curFlySpeed = flyStartSpeed;
				curTargetPos = GoldEndPos.instance.gameObject.transform.position;
				trailRender.enabled = true;
				stage = Stage.Fly;
				ChangeLayerRecursively(gameObject.transform, Layer.Gold);
				break;
			case Stage.Fly:
				gameObject.transform.position = GoldEndPos.instance.gameObject.transform.position;
				stage = Stage.WaitHide;
				break;
			case Stage.WaitHide:
				if(onEndEvent != null)
				{
					onEndEvent();
					onEndEvent = null;
				}
				gameObject.SetActive(false);
				isStart = false;
				gameObject.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
				stage = Stage.End;
				break;
			default:
				Debug.LogError("error stage");
				break;
		}
	}

	/// <summary>
	/// Sets the layer on every descendant, depth first; the transform passed in keeps its own
	/// layer.
	/// </summary>
	public void ChangeLayerRecursively(Transform _parent, int _layer)
	{
		foreach(Transform child in _parent.transform)
		{
			child.gameObject.layer = _layer;
			ChangeLayerRecursively(child, _layer);
		}
	}
}
