using UnityEngine;

/// <summary>
/// The fight camera: it orbits its trace target at a distance, an upward angle and a side angle,
/// and eases toward the wanted values over the damping durations. It can also play a camera tour
/// or a shake (clips of the camera's Animation), and for a while follow a target in real time
/// while the game runs slowed.
/// </summary>
public class OrbitFollowCameraCtrl : MonoBehaviour
{
    public static OrbitFollowCameraCtrl inst;

    public Camera cam;
    public Transform traceTarget;
    public Vector3 offset = Vector3.zero;
    // 是否跟随
    public bool start = true;
    public bool isInAutoBattle = false;
    // 到达目标后发出 CameraMoveEnd
    public bool checkIsArrive = false;
    public System.Action skillResetHandle;

    public float destDistance = 15f;
    public float destCameraRotUp = 40f;
    public float destCameraRotSide = 0f;
    public float maxDistance = 30f;
    public float minDistance = 5f;

    public float moveDampingDuration = 0.3f;
    public float rotDampingDuration = 0.3f;
    public float zoomDampingDuration = 0.3f;

    private float curDistance;
    private float curRotUp;
    private float curRotSide;
    private Vector3 curCenter;

    private string tourName = string.Empty;
    private bool inTour = false;

    // 实时(不受时间缩放)跟随的结束时间
    private float realTimeEnd = 0f;
    private float lastRealTime = 0f;

    protected virtual void Awake()
    {
        inst = this;
        Apply();
    }

    protected virtual void OnDestroy()
    {
        if (inst == this)
        {
            inst = null;
        }
    }

    Camera GetCamera()
    {
        if (cam == null)
        {
            cam = Camera.main;
        }
        return cam;
    }

    public void SetTraceTarget(Transform _target, bool _immediately = false)
    {
        traceTarget = _target;
        if (_immediately && _target != null)
        {
            curCenter = _target.position + offset;
            UpdateCamera();
        }
    }

    /// <summary>
    /// Jumps to the wanted distance and angles at once.
    /// </summary>
    public void Apply()
    {
        destDistance = Mathf.Clamp(destDistance, Mathf.Min(minDistance, destDistance), Mathf.Max(maxDistance, destDistance));
        curDistance = destDistance;
        curRotUp = destCameraRotUp;
        curRotSide = destCameraRotSide;
        if (traceTarget != null)
        {
            curCenter = traceTarget.position + offset;
        }
        UpdateCamera();
    }

    /// <summary>
    /// Follows _target at the given distance and angles during _time seconds of real time, with
    /// the given rates, while the game itself may run slowed.
    /// </summary>
    public void ChangeInRealTime(Transform _target, float _distance, float _rotUp, float _rotSide, float _time,
        float _moveRate, float _moveDamping, float _rotRate, float _rotDamping, float _zoomRate, float _zoomDamping, float _offsetY)
    {
        traceTarget = _target;
        destDistance = _distance;
        destCameraRotUp = _rotUp;
        destCameraRotSide = _rotSide;
        moveDampingDuration = _moveDamping / _moveRate;
        rotDampingDuration = _rotDamping / _rotRate;
        zoomDampingDuration = _zoomDamping / _zoomRate;
        offset = new Vector3(0, _offsetY, 0);
        lastRealTime = Time.realtimeSinceStartup;
        realTimeEnd = lastRealTime + _time;
    }

    #region 巡游与震动
    public void SetTourCamera(string _name)
    {
        tourName = _name;
    }

    public void TourCamera(string _name)
    {
        tourName = _name;
        Animation anim = GetCamera() != null ? cam.GetComponent<Animation>() : null;
        inTour = anim != null && anim[_name] != null;
        if (inTour)
        {
            anim.Play(_name);
        }
    }

    /// <summary>
    /// True while the tour clip plays; a camera without the clip has no tour to wait for.
    /// </summary>
    public bool IsInTour()
    {
        if (!inTour)
        {
            return false;
        }
        Animation anim = cam != null ? cam.GetComponent<Animation>() : null;
        inTour = anim != null && anim.IsPlaying(tourName);
        return inTour;
    }

    public void ShakeCamera(string _name)
    {
        Animation anim = GetCamera() != null ? cam.GetComponent<Animation>() : null;
        if (anim != null && anim[_name] != null && !inTour)
        {
            anim.Play(_name);
        }
    }
    #endregion

    void LateUpdate()
    {
        if (!start || IsInTour() || traceTarget == null)
        {
            return;
        }
        float delta = Time.deltaTime;
        if (realTimeEnd > 0f)
        {
            float now = Time.realtimeSinceStartup;
            delta = now - lastRealTime;
            lastRealTime = now;
            if (now >= realTimeEnd)
            {
                realTimeEnd = 0f;
            }
        }
        destDistance = Mathf.Clamp(destDistance, Mathf.Min(minDistance, destDistance), Mathf.Max(maxDistance, destDistance));
        curCenter = Vector3.Lerp(curCenter, traceTarget.position + offset, Rate(delta, moveDampingDuration));
        curRotUp = Mathf.LerpAngle(curRotUp, destCameraRotUp, Rate(delta, rotDampingDuration));
        curRotSide = Mathf.LerpAngle(curRotSide, destCameraRotSide, Rate(delta, rotDampingDuration));
        curDistance = Mathf.Lerp(curDistance, destDistance, Rate(delta, zoomDampingDuration));
        UpdateCamera();

        if (checkIsArrive && Vector3.Distance(curCenter, traceTarget.position + offset) < 0.1f)
        {
            checkIsArrive = false;
            Send.SendMsg(SendType.CameraMoveEnd);
        }
    }

    static float Rate(float _delta, float _duration)
    {
        return _duration <= 0f ? 1f : Mathf.Clamp01(_delta / _duration);
    }

    void UpdateCamera()
    {
        if (GetCamera() == null)
        {
            return;
        }
        Quaternion rotation = Quaternion.Euler(curRotUp, curRotSide, 0f);
        cam.transform.rotation = rotation;
        cam.transform.position = curCenter - rotation * Vector3.forward * curDistance;
    }
}
