/*
 * Animates a blood or energy pickup in stages. It launches with a random velocity, falls back to a
 * rest height, bobs there, then homes on a target object and fires a callback on arrival. Update
 * moves it for the current stage and calls EndHandle when that stage's exit condition is met, and
 * EndHandle performs the transition. Init arms it, and Stop hides it and marks it End so later
 * updates do nothing.
 */
using UnityEngine;
using System;

public class BloodCtrl : MonoBehaviour 
{
	public enum Stage
	{
		Drop,
		Wait,
		Fly,
		End,
	}

	/// <summary>
	/// Turn-rate factor for homing. Lerp clamps t to 1, so at frame times of 0.01 s or more the
	/// direction snaps straight to the target.
	/// </summary>
	private const float Damping = 100;

	public bool isBlood;
	public float flyStartSpeed;
	public TrailRenderer trailRender;
	public float fireStartMinYSpeed = 20;
	public float frieStartMaxYSpeed = 30;
	public float fireSpeedReduce = 10;
	public float fireAngleVertical = 5;
	public float flySpeedAdd = 10;
	public float flySpeedMax = 20;
	public float stopHeight = 1;
	public float stopTime = 0.5f;
	public float stopMoveDis = 1;
	public float stopMoveSpeed = 1;

	private float backYPos;
	private float fireAngleHorizontal = 360;
	private GameObject endGo;

	private System.Action onEndEvent;
	private Vector3 curTargetPos = Vector3.zero;
	private bool isStart = false;
	private Stage stage;
	private float curWaitTime = 0;
	private float curFlySpeed;
	private float startYSpeed;
	private float curXSpeed;
	private float curYSpeed;
	private float curZSpeed;

	public void Init(Vector3 _startPos, GameObject _endGo, System.Action _onEndEvent)
	{
		// The rest height is the start height plus stopHeight, so the pickup must rise past it and
		// come back down.
		backYPos = _startPos.y +stopHeight;
		this.endGo = _endGo;
		onEndEvent = _onEndEvent;
		RandomValue();

		gameObject.SetActive(true);
		isStart = true;
		stage = Stage.Drop;
		gameObject.transform.position = _startPos;
		curWaitTime = 0;
		if(trailRender != null)
		{
			trailRender.enabled = false;
		}
	}

	/// <summary>
	/// Picks a random upward speed and a vertical tilt, and derives the sideways speeds from
	/// tangents of the angles. Example: y speed 20 and a 5° tilt give an x speed of about 1.75. The
	/// local curYSpeed shadows the field until it is copied through this.
	/// </summary>
	void RandomValue()
	{
		float curYSpeed = UnityEngine.Random.Range(fireStartMinYSpeed,frieStartMaxYSpeed);
		float curYAngle = UnityEngine.Random.Range(-fireAngleVertical,fireAngleVertical);
		float curZAngle = UnityEngine.Random.Range(0,fireAngleHorizontal);
		startYSpeed = curYSpeed;
		this.curYSpeed = startYSpeed;
		curXSpeed = Mathf.Tan(curYAngle * Mathf.Deg2Rad) * this.curYSpeed;
		curZSpeed = Mathf.Tan(curZAngle * Mathf.Deg2Rad) * curXSpeed;

	}

	void Update()
	{
		if(!isStart || stage == Stage.End)
			return;
		switch (stage) 
		{
			case Stage.Drop:
				Vector3 newPos = gameObject.transform.position + new Vector3(curXSpeed * Time.deltaTime,curYSpeed * Time.deltaTime,curZSpeed * Time.deltaTime);
				gameObject.transform.position = newPos;
				// Vertical speed drops by fireSpeedReduce per second, giving a parabola; Drop ends
				// only on the way down past the rest height.
				curYSpeed -= fireSpeedReduce * Time.deltaTime;
				if(newPos.y <backYPos && curYSpeed <0)
					EndHandle();
				break;
			case Stage.Wait:
				curWaitTime +=Time.deltaTime;
				// Bobs between backYPos and backYPos minus stopMoveDis, moving down on even passes
				// and up on odd ones. Example: speed 1, distance 1 and 1.3 s waited give pass 1 at
				// 0.3 into it, so y is backYPos - 0.7.
				float curMoveDis = stopMoveSpeed * curWaitTime;
				int moveTimes = (int)(curMoveDis /stopMoveDis); //移动次数
				float curDis = curMoveDis % stopMoveDis; // 当前移动次数的移动了距离
				Vector3 targetPos;
				if(moveTimes %2 == 0 )
					targetPos =  gameObject.transform.position.SetY(backYPos - curDis);
				else 
					targetPos = gameObject.transform.position.SetY(backYPos - (stopMoveDis - curDis));
				gameObject.transform.position = targetPos;
				if(curWaitTime >= stopTime)
					EndHandle();
				break;
			case Stage.Fly:
				if(endGo ==null)
				{
					EndHandle(); 
					return;
				}
				// Aims 1.5 units above the target's origin, read again each frame so a moving
				// target is followed.
				curTargetPos = endGo.transform.position.SetY(endGo.transform.position.y+1.5f);
				Vector3 targetDir = curTargetPos - gameObject.transform.position;
				Vector3 newDir = targetDir.normalized;
				Vector3 curDir = gameObject.transform.forward;
				curDir = Vector3.Lerp( curDir , newDir , Damping * Time.deltaTime);
				curDir = curDir.normalized;
				Vector3 moveDis = curDir * curFlySpeed * Time.deltaTime;
				Vector3 newPosFly = gameObject.transform.position + moveDis;
				gameObject.transform.position = newPosFly;

				Vector3 newTargetDir = curTargetPos - newPosFly;
				newTargetDir.y = 0;
				newTargetDir.Normalize();

				curFlySpeed += flySpeedAdd *Time.deltaTime;
				curFlySpeed = Mathf.Min(curFlySpeed,flySpeedMax);

				// Arrival is declared within 1 unit, or when the flat direction from the new
				// position is 90° or more off this step's aim, meaning it passed the target.
				if(Vector3.Angle(newDir, newTargetDir) >= 90 || (curTargetPos - gameObject.transform.position).sqrMagnitude <=1)
					EndHandle();
				break;
		}
	}

	/// <summary>
	/// Advances one stage. Drop snaps to the rest height and sends the blood or energy guide
	/// message. Wait starts the flight, or stops if the target is gone. Fly runs the callback once,
	/// then stops.
	/// </summary>
	public void EndHandle()
	{
		switch(stage)
		{
			case Stage.Drop:
				gameObject.transform.position = gameObject.transform.position.SetY(backYPos);
				gameObject.transform.rotation = new Quaternion(0,0,0,0);
				stage = Stage.Wait;
				if (isBlood)
                {
                    WinMsg.SendMsg(WinMsgType.GuideBloodBall, new object[]{gameObject});
                }
                else
                {
                    WinMsg.SendMsg(WinMsgType.GuideEneryBall, new object[]{gameObject});
                }
				break;
			case Stage.Wait:
				curFlySpeed = flyStartSpeed;
				if(endGo == null)
				{
					Stop();
					return;
				}
				curTargetPos = endGo.transform.position.SetY(endGo.transform.position.y+1.5f);
				if(trailRender != null)
				{
					trailRender.enabled = true;
				}
				stage = Stage.Fly;
				break;
			case Stage.Fly:
				if(onEndEvent != null)
				{
					onEndEvent();
					onEndEvent = null;
				}
				Stop();
				break;
			case Stage.End:
				break;
			default:
				Debug.LogError("error stage");
				break;
		}
	}

	/// <summary>
	/// Resets scale to 1 and marks End, so Update ignores it until Init runs again.
	/// </summary>
	public void Stop()
	{
		gameObject.SetActive(false);
		isStart = false;
		endGo = null;
		gameObject.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
		stage = Stage.End;
	}

	/// <summary>
	/// Pauses or resumes updates without changing the stage.
	/// </summary>
	public void SetStart(bool _isStart)
	{
		isStart = _isStart;
	}
}
