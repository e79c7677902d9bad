/*
 * Static helpers for skill targeting: one snaps a point onto the NavMesh, and the rest measure
 * range on the XZ plane with height dropped. The target pickers scan a dictionary of fight
 * objects, skip null or dead entries, and return the nearest, furthest, lowest or highest
 * attribute, or a random object within a radius. The circle, sector and line tests pad their outer
 * bound by the target's radius.
 */
using UnityEngine;

/*******************************************************************
//描述:判断状态工具方法接口
 *******************************************************************/
public class SkillUtility
{
    public static Vector3 GetNavMeshNearestPos(Vector3 actorPos, Vector3 _pos, bool needCheck = true)
    {
        Vector3 target;
        NavMeshHit navMeshHit;
        // The search looks for a NavMesh point within MaxRange of _pos on the Default area only.
        // If no point is found, the raw input is returned.
        if (!NavMesh.SamplePosition(_pos, out navMeshHit, GeneralDefine.Instance.MaxRange, 1 << NavMesh.GetNavMeshLayerFromName("Default")))
        {
            Debug.LogError("SamplePosition not find navmesh pos");
            return _pos;
        }
        target = navMeshHit.position;
        if (!needCheck)
        {
            return target;
        }

        float distanceToGround = Vector3.Distance(actorPos, target);
        float distanceInput = Vector3.Distance(actorPos, _pos);
        // The sample is kept if it is under 3 units from the actor or under 1.5 times the actor's
        // distance to _pos. With the actor at the origin and _pos 4 away, a sample 5 away gives 5
        // < 6 and is kept; a sample 10 away falls through.
        if (distanceToGround < 3f || distanceToGround < distanceInput * 1.5)
        {
            return target;
        }
        NavMeshHit navMeshHit2;
        // NavMesh.Raycast returns true when the ray from the actor stops at a NavMesh edge before
        // reaching the sample, and that edge point is returned. If the ray gets through, the
        // sample is returned after logging.
        if (NavMesh.Raycast(actorPos, target, out navMeshHit2, -1))
        {
            target = navMeshHit2.position;
            return target;
        }
        Debug.LogError("Raycast not find path");
        return target;
    }
    public static bool WithinTheRange(Vector3 _posOne, Vector3 _posTwo, float _distance)
    {
        // Height is dropped and squared lengths are compared, so no square root is taken and the
        // bound is inclusive: (3,y,4) against the origin with _distance 5 gives 25 <= 25, true.
        _posOne = Unity.SetY(_posOne, 0);
        _posTwo = Unity.SetY(_posTwo, 0);
        float distance = (_posOne - _posTwo).sqrMagnitude;
        if (distance <= _distance * _distance)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// Gets the nearest object.
    /// </summary>
    /// <returns>The nearest object.</returns>
    /// <param name="_obj">Me.</param>
    /// <param name="_enemyList">Enemy list.</param>
    public static BaseFightObj GetNearestObj(BaseFightObj _obj, System.Collections.Generic.Dictionary<int, BaseFightObj> _enemyList, float _distance)
    {
        return SkillUtility.GetNearestObj(_obj.position, _enemyList, _distance);
    }
    /// <summary>
    /// Returns the first entry enumerated from defendObjList, or null when the list is empty;
    /// position plays no part.
    /// </summary>
    public static BaseFightObj GetNextEnemy()
    {
        foreach(var pair in ObjectControlMgr.Instance.defendObjList)
        {
            return pair.Value;
        }
        return null;
    }
    public static BaseFightObj GetNearestObj(Vector3 _position, System.Collections.Generic.Dictionary<int, BaseFightObj> _enemyList, float _distance)
    {
        return GetNearestObj(_position, new System.Collections.Generic.List<BaseFightObj>(_enemyList.Values), _distance);
    }

    public static BaseFightObj GetNearestObj(Vector3 _position, System.Collections.Generic.List<BaseFightObj> _enemyList, float _distance)
    {
        BaseFightObj result = null;
		// The best distance starts at the squared range, so nothing farther is ever chosen, and
		// null is returned when nothing alive is in range. Because the test is <=, the later entry
		// wins on equal distances.
		float distance = _distance * _distance;

        for (int i = 0; i < _enemyList.Count; i++)
        {
            BaseFightObj obj = _enemyList[i];
            if (obj == null)
                continue;
            if (obj.IsDeath())
                continue;

			float newDistance = (Unity.SetY(_position, 0) - Unity.SetY(obj.position, 0)).sqrMagnitude;

			if (newDistance <= distance)
            {
                result = obj;
                distance = newDistance;
            }
        }

        return result;
    }

    public static BaseFightObj GetNearestObj(Vector3 _position, System.Collections.Generic.Dictionary<int, BaseFightObj> _enemyList, float _distance, System.Collections.Generic.List<int> _exceptList)
    {
        BaseFightObj result = null;
		float distance = _distance * _distance;

        foreach (BaseFightObj obj in _enemyList.Values)
        {
            if (obj == null)
                continue;
            if (obj.IsDeath())
                continue;

            bool isException = false;
            // A linear scan over the exception ids; a listed sid is skipped before its distance is
            // measured.
            foreach (int id in _exceptList)
            {
                if (id == obj.sid)
                {
                    isException = true;
                    break;
                }
            }
            if (isException)
                continue;

			float newDistance = (Unity.SetY(_position, 0) - Unity.SetY(obj.position, 0)).sqrMagnitude;

			if (newDistance <= distance)
            {
                result = obj;
                distance = newDistance;
            }
        }

        return result;
    }

    /// <summary>
    /// Gets the furthest object.
    /// </summary>
    /// <returns>The furtherst object.</returns>
    /// <param name="_obj">Me.</param>
    /// <param name="_enemyList">Enemy list.</param>
    public static BaseFightObj GetFurthestObj(BaseFightObj _obj, System.Collections.Generic.Dictionary<int, BaseFightObj> _enemyList, float _distance)
    {
        return SkillUtility.GetFurthestObj(_obj.position, _enemyList, _distance);
    }

    public static BaseFightObj GetFurthestObj(Vector3 _position, System.Collections.Generic.Dictionary<int, BaseFightObj> _enemyList, float _distance)
    {
        BaseFightObj result = null;
		float distance = _distance * _distance;
        // maxDistance starts at 0 and both bounds are inclusive, so the farthest living object in
        // range is picked, and the later one wins on ties.
        float maxDistance = 0;

        foreach (BaseFightObj obj in _enemyList.Values)
        {
            if (obj == null)
                continue;
            if (obj.IsDeath())
                continue;

			float newDistance = (Unity.SetY(_position, 0) - Unity.SetY(obj.position, 0)).sqrMagnitude;

			if (newDistance >= maxDistance && newDistance <= distance)
            {
                result = obj;
                maxDistance = newDistance;
            }
        }

        return result;
    }

    public static BaseFightObj GetAttributeMinObj(Vector3 _position, AttributeType _type, System.Collections.Generic.Dictionary<int, BaseFightObj> _objList, float _distance)
    {
        BaseFightObj result = null;
        // A value of 0 marks "not yet set": while it is 0, the current in-range object becomes the
        // seed. After that, only a strictly smaller attribute replaces it, so ties keep the
        // earlier object.
        float value = 0;

        foreach (BaseFightObj obj in _objList.Values)
        {
            if (obj == null)
                continue;
            if (obj.IsDeath())
                continue;
            if (WithinTheRange(_position, obj.position, _distance))
            {
                float temp = obj.GetAttributeValue(_type);
                if (value == 0)
                {
                    result = obj;
                    value = temp;
                }

                if (temp < value)
                {
                    result = obj;
                    value = temp;
                }
            }
        }

        return result;
    }

    public static BaseFightObj GetAttributeMaxObj(Vector3 _position, AttributeType _type, System.Collections.Generic.Dictionary<int, BaseFightObj> _objList, float _distance)
    {
        BaseFightObj result = null;
        // Starting from 0 with a strict > means only objects with a positive attribute can be
        // chosen. Null is returned if every in-range value is 0 or below, and ties keep the
        // earlier object.
        float value = 0;

        foreach (BaseFightObj obj in _objList.Values)
        {
            if (obj == null)
                continue;
            if (obj.IsDeath())
                continue;

            if (WithinTheRange(_position, obj.position, _distance))
            {
                float temp = obj.GetAttributeValue(_type);
                if (temp > value)
                {
                    result = obj;
                    value = temp;
                }
            }
        }

        return result;
    }

    public static BaseFightObj GetRandomObj(Vector3 _position, System.Collections.Generic.Dictionary<int, BaseFightObj> _objList, float _distance)
    {
        System.Collections.Generic.List<BaseFightObj> objList = new System.Collections.Generic.List<BaseFightObj>();
        foreach (BaseFightObj obj in _objList.Values)
        {
            if (obj == null || obj.IsDeath())
                continue;
            if (WithinTheRange(_position, obj.position, _distance))
            {
                objList.Add(obj);
            }
        }

        if (objList.Count == 0)
            return null;

        int index = Random.Range(0, objList.Count);
        return objList[index];
    }
    public static bool CheckCircleRange(BaseFightObj _actor, Vector3 _startPos, float _maxRadius,float _minRadius)
    {
        Vector3 actorPosition = _actor.position;
        actorPosition.y = 0;
        _startPos.y = 0;
        // The outer bound is padded by the target's radius and the inner one is not. With
        // _maxRadius 5, _minRadius 2 and radius 0.5, a distance of 5.4 hits and 1.9 misses.
        if (Vector3.Distance(actorPosition, _startPos) <= _maxRadius + _actor.radius && Vector3.Distance(actorPosition, _startPos) >= _minRadius)
        {
            return true;
        }
        return false;
    }
    public static bool CheckSectorRange(BaseFightObj _effectObj, Vector3 _startPos, Vector3 castForWard, float _radius, float _angle)
    {
        Vector3 actorPosition = _effectObj.position;
        actorPosition.y = 0;
        _startPos.y = 0;
        castForWard.y = 0;

        // Only this distance gate is padded by the target's radius; the angle test below uses the
        // direction to the target's centre.
        if (Vector3.Distance(actorPosition, _startPos) > _radius + _effectObj.radius)
        {
            return false;
        }

        Vector3 actorDir = actorPosition - _startPos;
        float d = Vector3.Dot(castForWard.normalized, actorDir.normalized);
        // 转换为弧长角度值
        float angleAB = (d == 1f) ? 0.0F : Mathf.Acos(d);//本方法将自动检测值是否超过1或小于-1

        // The cone is symmetric around castForWard, so the limit is half of _angle. _angle 90
        // gives 0.785 rad, and a target 30 degrees off forward has angleAB 0.524, so it is inside.
        // A NaN from Acos also counts as inside.
        float angleAttack = _angle * Mathf.Deg2Rad / 2;
        if (float.IsNaN(angleAB) || angleAB <= angleAttack)
        {
            return true;
        }

        return false;
    }
    public static bool CheckLineRange(BaseFightObj _actor, Vector3 _startPos, Quaternion rotation, float _width, float _height)
    {
        // The half width comes from the width as passed, so the sides of the strip are not padded;
        // only the forward length grows by the target radius.
        float _halfWidth = _width / 2;
        Vector3 actorPosition = _actor.position;
        actorPosition.y = 0;
        _startPos.y = 0;
        _height = _height + _actor.radius;
        _width = _width + _actor.radius;
        // v0 and v1 are the back corners to the left and right of _startPos, and v2 and v3 the
        // matching front corners. They are passed to IsInRect in perimeter order: front-left,
        // front-right, back-right, back-left.
        Vector3 v0 = _startPos + rotation * Vector3.left * _halfWidth;
        Vector3 v1 = _startPos + rotation * Vector3.right * _halfWidth;
        Vector3 v2 = v0 + rotation * Vector3.forward * _height;
        Vector3 v3 = v1 + rotation * Vector3.forward * _height;
        return IsInRect(actorPosition, v2, v3, v1,v0);
    }
    private static bool IsInRect(Vector3 point, Vector3 v0, Vector3 v1, Vector3 v2, Vector3 v3)
    {
        float x = point.x;
        float y = point.z;
        float x0 = v0.x;
        float y0 = v0.z;
        float x1 = v1.x;
        float y1 = v1.z;
        float x2 = v2.x;
        float y2 = v2.z;
        float x3 = v3.x;
        float y3 = v3.z;

        // Multiply gives the 2D cross product of (p1-p0) and (p2-p0), whose sign tells which side
        // of an edge the point lies on. Each product pairs two opposite edges and is <= 0 only
        // when the point lies between them, so points on an edge count as inside.
        if (Multiply(x, y, x0, y0, x1, y1) * Multiply(x, y, x3, y3, x2, y2) <= 0
         && Multiply(x, y, x3, y3, x0, y0) * Multiply(x, y, x2, y2, x1, y1) <= 0)
        {
            return true;
        }
        return false;
    }

    private static float Multiply(float p1x, float p1y, float p2x, float p2y, float p0x, float p0y)
    {
        return ((p1x - p0x) * (p2y - p0y) - (p2x - p0x) * (p1y - p0y));
    }
}
