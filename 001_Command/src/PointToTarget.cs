/*
 * Guide arrow that points from a follower along the NavMesh path toward a target. Init places it
 * on the follower, aims it at the first corner after the start and fades it in. Update turns it
 * smoothly toward endRotation and, every updateFace seconds, recomputes the path. It then springs
 * the arrow to where the path crosses a circle of GuideArrowDistance around the follower. Hide
 * fades it out and deactivates it when the curve ends. The fades set the alpha of _echoRGBA on
 * every material of the renderer.
 */
using UnityEngine;

public class PointToTarget : MonoBehaviour {
	
	public Renderer render;
	
	GameObject followTarget;
	GameObject pointTarget;
	Quaternion endRotation;
	Vector3 endPos;

	/// <summary>
	/// Update recomputes the path once curTime exceeds this many seconds.
	/// </summary>
	float updateFace = 0.1f;
	float curTime = 0;
	NavMeshPath path = new NavMeshPath();
	
	/// <summary>
	/// True while shown, so repeated Init calls do not replay the fade-in.
	/// </summary>
	bool lastState = false;
	
	void Awake () 
	{
		render = gameObject.GetChildControl<Renderer>("Arrow"); 
	}
	
	public void Init(GameObject _followTarget,GameObject _pointTarget)
	{
		followTarget = _followTarget;
		pointTarget = _pointTarget;
		
		gameObject.transform.position = followTarget.transform.position;
		endPos = followTarget.transform.position;
		
		// An area mask of -1 includes all NavMesh areas; the same path object is reused for each
		// calculation.
		NavMesh.CalculatePath(followTarget.transform.position,pointTarget.transform.position,-1,path);
		
        if (path != null && path.status == NavMeshPathStatus.PathComplete)
        {
            // corners[1] is the first point after the start corner.
            endRotation = Quaternion.LookRotation(path.corners[1] - followTarget.transform.position);
            gameObject.transform.rotation = endRotation;
        }
		
		gameObject.SetActive(true);
		
		if(lastState == false)
		{
			ShowEffect();
		}
		lastState = true;
	}
	
    public void Hide()
    {
        lastState = false;
        HideEffect();
    }

    void Update()
    {
        if (followTarget != null && pointTarget != null)
        {
            // The blend factor is 5 × deltaTime; at 60 fps about 0.083 of the remaining turn per
            // frame.
            transform.rotation = Quaternion.Lerp(transform.rotation, endRotation, 5 * Time.deltaTime);
            curTime += Time.deltaTime;
            if (curTime > updateFace)
            {
                curTime = 0;
                NavMesh.CalculatePath(followTarget.transform.position, pointTarget.transform.position, -1, path);
                if (path != null && path.status == NavMeshPathStatus.PathComplete)
                {
                    PickUpPos();
                    // Springs only when the new point differs by at least 0.01 units, with NGUI
                    // SpringPosition strength 5.
                    if ((transform.position - endPos).magnitude >= 0.01f)
                    {
                        SpringPosition.Begin(gameObject, endPos, 5f);
                    }
                }
            }
        }
    }
	
	/// <summary>
	/// NavMeshPath是有方向的，依次是start - end. 所有的path依次为corners
	/// </summary>
	void PickUpPos()
	{
		// Needs at least one segment.
		if(path.corners.Length < 2)
			return;
		
		// The first segment is the default, used when every corner lies within GuideArrowDistance.
		Vector3 startPosInLine = path.corners[0];
		Vector3 endPosInLine = path.corners[1];
		
		Vector3 tmpPos = followTarget.transform.position.SetY(0);
		
		for(int i=0;i<path.corners.Length;i++)
		{
			Vector3 pos = path.corners[i];
			// Example: with GuideArrowDistance 3 and corners at horizontal distances 0, 2 and 5,
			// the segment is corners[1]→corners[2].
			if(Vector3.Distance(pos.SetY(0),tmpPos) > Singleton<GeneralDefine>.Instance.GuideArrowDistance)
			{
				// If corner 0 is already beyond the distance, both ends are that corner.
				startPosInLine = (i>0)?path.corners[i-1]:pos;
				endPosInLine = pos;
				break;
			}
		}
		
		endPos = GetPos(startPosInLine,endPosInLine,followTarget.transform.position,Singleton<GeneralDefine>.Instance.GuideArrowDistance);
		// The arrow faces along the chosen segment, including its height change.
		endRotation = Quaternion.LookRotation(endPosInLine - startPosInLine);
	}
	
	Vector3 GetPos(Vector3 linePosA,Vector3 linePosB,Vector3 circlePos,float radius)
	{
		// Height is the mean of the segment ends; the crossing itself is found on the XZ plane.
		float y = (linePosA.y + linePosB.y)/2f;
		
		linePosA = linePosA.SetY(0);
		linePosB = linePosB.SetY(0);
		circlePos = circlePos.SetY(0);
				
		Vector2 retPos = LineInterCircle(new Vector2(linePosA.x,linePosA.z),
											new Vector2(linePosB.x,linePosB.z),
											new Vector2(circlePos.x,circlePos.z),
											radius);
		return new Vector3(retPos.x,y,retPos.y);
	}
	
	/// <summary>
	/// Radius2 is the plain radius. h is the foot of the perpendicular from the center to the line,
	/// and y is the half-chord. The result lies on the ptEnd side of h. Example: start (0,0), end
	/// (10,0), center (2,1), radius 3 gives h (2,0), y √8 ≈ 2.83, result (4.83,0). If the line
	/// misses the circle, Mathf.Sqrt gets a negative value and returns NaN.
	/// </summary>
	Vector2 LineInterCircle(Vector2 ptStart, Vector2 ptEnd, Vector2 ptCenter, float Radius2)   
    {   
        Vector2 V1 = ptStart - ptEnd;   
        Vector2 V2 = ptCenter - ptEnd ;   
          
        float n1 = V1.magnitude;   
        float n2 = V2.magnitude;   
          
        float cosBeta = Vector2.Dot(V1,V2);   
        float cosAlpha = cosBeta/(n1*n2);   
          
        Vector2 h = ptEnd + cosAlpha*n2*V1.normalized;   
        float distance2 = (h-ptCenter).magnitude;   
          
        float y = Mathf.Sqrt(Radius2*Radius2-distance2*distance2);   
          
        return h - V1.normalized*y;   
    }   
	
	private void ShowEffect()
	{
		if(render == null)
		{
			Debug.LogError("null");	
			return;
		}
		
		GuiCurve.StartCurve("fadeout", "RaidalBlurFadeout", 0.2f, 1f, 0f, delegate(float _value)
		{
			// Checked again on every step, since the renderer can be destroyed while the curve
			// runs.
			if(render == null)
			{
				return;
			}
			
			// render.materials returns this renderer's own material instances, so other objects
			// using the same material are unaffected.
			foreach(Material _material in render.materials)
			{
				_material.SetVector("_echoRGBA",new Vector4(1f,1f,1f,_value));
			}
		}, delegate()
		{
			
		});
	}
	
	private void HideEffect()
	{
		// Without a renderer, hiding skips the fade and deactivates the arrow at once.
		if(render == null)
		{
			gameObject.SetActive(false);	
			Debug.LogError("null");	
			return;
		}
		
		GuiCurve.StartCurve("fadeout", "RaidalBlurFadeout", 0.2f, 0f, 1f, delegate(float _value)
		{
			if(render == null)
			{
				return;
			}
			foreach(Material _material in render.materials)
			{
				_material.SetVector("_echoRGBA",new Vector4(1f,1f,1f,_value));
			}
		}, delegate()
		{
			// Deactivation waits for the curve to end, so the fade-out stays visible.
			gameObject.SetActive(false);
		});
	}
}
