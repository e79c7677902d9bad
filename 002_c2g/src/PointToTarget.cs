/*
 * Drives a guide arrow around a followed object that points along the navigation mesh route to a
 * target. Init places and orients it and fades it in; Hide fades it out before deactivating. Every
 * updateFace seconds Update recomputes the path, PickUpPos finds where the route leaves a circle
 * of GuideArrowDistance around the follower, and the arrow springs to that point while its
 * rotation eases toward the route direction each frame.
 */
using UnityEngine;


public class PointToTarget : MonoBehaviour
{
    //目标点的位置
    GameObject followTarget;

    public Renderer render;

    GameObject pointTarget;

    Quaternion endRotation;

    Vector3 endPos;

    NavMeshPath path = new NavMeshPath();

    /// <summary>
    /// Seconds between path recalculations in Update.
    /// </summary>
    float updateFace = 0.1f;

    float curTime = 0f;

    /// <summary>
    /// True while shown, so repeated Init calls do not restart the fade-in.
    /// </summary>
    bool lastState = false;

    void Awake()
    {
        render = gameObject.GetChildControl<Renderer>("Arrow");
    }


    /// <summary>
    /// 指引箭头
    /// </summary>
    /// <param name="_followTarget"></param>
    /// <param name="_pointTarget"></param>
    public void Init(GameObject _followTarget, GameObject _pointTarget)
    {
        followTarget = _followTarget;

        pointTarget = _pointTarget;

        gameObject.transform.position = followTarget.transform.position;

        endPos = followTarget.transform.position;

        NavMesh.CalculatePath(followTarget.transform.position, pointTarget.transform.position, -1, path);

        if (path != null && path.status == NavMeshPathStatus.PathComplete)
        {
            // corners[1] is the first waypoint after the start, so the arrow first faces the
            // opening leg of the route.
            endRotation = Quaternion.LookRotation(path.corners[1] - followTarget.transform.position);
            gameObject.transform.rotation = endRotation;
        }

        gameObject.SetActive(true);

        if (lastState == false)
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
            // Eases toward endRotation at a rate of 5 per second, scaled by frame time.
            transform.rotation = Quaternion.Lerp(transform.rotation, endRotation, 5f * Time.deltaTime);

            curTime += Time.deltaTime;

            if (curTime > updateFace)
            {
                curTime = 0f;

                NavMesh.CalculatePath(followTarget.transform.position, pointTarget.transform.position, -1, path);

                if (path != null && path.status == NavMeshPathStatus.PathComplete)
                {
                    PickUpPos();
                    // A new spring starts only when the arrow is 0.01 units or more from endPos.
                    if ((transform.position - endPos).magnitude >= 0.01f)
                    {
                        SpringPosition.Begin(gameObject, endPos, 5f);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Picks the first segment whose end corner lies farther than GuideArrowDistance from the
    /// follower on the ground plane, else the first segment; e.g. with radius 2 and corners 0, 1
    /// and 5 units away, the segment from the 1-unit corner to the 5-unit corner is used.
    /// </summary>
    void PickUpPos()
    {
        if (path.corners.Length < 2)
        {
            return;
        }

        Vector3 start = path.corners[0];
        Vector3 end = path.corners[1];
        Vector3 circlePos = followTarget.transform.position.SetY(0f);
        for (int i = 0; i < path.corners.Length; i++)
        {
            Vector3 corner = path.corners[i];

            float distance = Vector3.Distance(corner.SetY(0f), circlePos);
            if (distance > PluginSingleton<GeneralDefine>.Instance.GuideArrowDistance)
            {
                start = i > 0 ? path.corners[i - 1] : corner;
                end = corner;
                break;
            }
        }

        endPos = GetPos(start, end, followTarget.transform.position, PluginSingleton<GeneralDefine>.Instance.GuideArrowDistance);
        endRotation = Quaternion.LookRotation(end - start);

    }

    /// <summary>
    /// Solves the crossing in the x-z plane and places the result at the average height of the two
    /// corners.
    /// </summary>
    Vector3 GetPos(Vector3 linePosA, Vector3 linePosB, Vector3 circlePos, float radius)
    {
        float highY = (linePosA.y + linePosB.y) / 2;
        linePosA = linePosA.SetY(0f);
        linePosB = linePosB.SetY(0f);
        circlePos = circlePos.SetY(0f);

        Vector2 pos = LineInterCircle(new Vector2(linePosA.x, linePosA.z), new Vector2(linePosB.x, linePosB.z), new Vector2(circlePos.x, circlePos.z), radius);

        Vector3 returnPos = new Vector3(pos.x, highY, pos.y);

        return returnPos;
    }

    /// <summary>
    /// Projects the circle centre onto the line, then moves from that foot toward ptEnd by the
    /// half-chord; e.g. start (0,0), end (10,0), centre (0,0), radius 2 gives foot (0,0),
    /// half-chord 2 and result (2,0).
    /// </summary>
    Vector2 LineInterCircle(Vector2 ptStart, Vector2 ptEnd, Vector2 ptCenter, float Radius2)
    {
        Vector2 ptStart0 = ptStart - ptEnd;
        Vector2 ptCenter0 = ptCenter - ptEnd;

        //直线长度
        float lenth = ptStart0.magnitude;
        float lenth2 = ptCenter0.magnitude;

        float c = Vector2.Dot(ptStart0, ptCenter0);

        // cosA times lenth2 is the distance from ptEnd to the perpendicular foot along the line.
        float cosA = c / (lenth * lenth2);
        //圆心点到线的垂足
        Vector2 ptMid = ptEnd + cosA * lenth2 * ptStart0.normalized;

        //求最近的线上的点距离圆心的距离
        float MidToCenter = (ptMid - ptCenter).magnitude;

        //求内接直线长度的一半
        float SubLenX = Mathf.Sqrt(Radius2 * Radius2 - MidToCenter * MidToCenter);

        //能够内接直线 开始点到垂足的距离
        Vector2 ptXIn = ptMid - ptStart0.normalized * SubLenX;
        return ptXIn;
    }

    void ShowEffect()
    {
        if (render == null)
        {
            Debug.LogError("null");
            return;
        }

        // Each curve value becomes the alpha of _echoRGBA on every material of the renderer;
        // HideEffect runs the same curve with the last two numbers swapped.
        GuiCurve.StartCurve("fadeout", "RaidalBlurFadeout", 0.2f, 1f, 0f,
           delegate(float _value)
           {
               if (render == null)
               {
                   return;
               }

               foreach (var material in render.materials)
               {
                   material.SetVector("_echoRGBA", new Vector4(1f, 1f, 1f, _value));
               }
           },
           delegate
           {
           });
    }

    void HideEffect()
    {
        if (render == null)
        {
            // With no renderer there is nothing to fade, so the arrow is hidden at once.
            gameObject.SetActive(false);
            Debug.LogError("null");
            return;
        }

        GuiCurve.StartCurve("fadeout", "RaidalBlurFadeout", 0.2f, 0f, 1f,
            delegate(float _value)
            {
                if (render == null)
                {
                    return;
                }

                foreach (var material in render.materials)
                {
                    material.SetVector("_echoRGBA", new Vector4(1f, 1f, 1f, _value));
                }
            },
            delegate
            {
                // Deactivation sits in the second callback rather than happening before the curve
                // starts.
                gameObject.SetActive(false);
            });
    }
}
