/*
 * Keeps reusable GameObjects built from a prefab: Require hands out a hidden object or creates
 * one, and Recycle parks it hidden or destroys it. gameObjecPool tracks every object created here,
 * displayList those handed out, hideList those parked. Reading any count prunes destroyed entries
 * first, so reads change the lists.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

public class GameObjectPool
{
    /// <summary>
    /// 允许产生的最大数量
    /// </summary>
    int maxCount;

    /// <summary>
    /// A _maxCount of zero or less disables the cap that Recycle checks.
    /// </summary>
    public GameObjectPool(int _maxCount)
    {
        maxCount = _maxCount;
    }

    /// <summary>
    /// 对象池
    /// </summary>
    List<GameObject> gameObjecPool = new List<GameObject>();

    /// <summary>
    /// Gives the number of live objects this pool created, shown or hidden, after dropping
    /// destroyed ones.
    /// </summary>
    public int Count
    {
        get
        {
            gameObjecPool.RemoveAll(Predicate);

            return gameObjecPool.Count;
        }
    }

    /// <summary>
    /// 显示列表
    /// </summary>
    List<GameObject> displayList = new List<GameObject>();

    /// <summary>
    /// 操作列表，不用于显示
    /// </summary>
    List<GameObject> hideList = new List<GameObject>();

    /// <summary>
    /// 操作列表，不用于显示
    /// </summary>
    public int HideCount
    {
        get
        {
            hideList.RemoveAll(Predicate);
            return hideList.Count;
        }
    }


    public int DisplayCount
    {
        get
        {
            displayList.RemoveAll(Predicate);
            return displayList.Count;
        }
    }

    /// <summary>
    /// 回收
    /// </summary>
    /// <param name="_destroy">是否销毁,默认缓存,不销毁</param>
    public void Recycle(GameObject _obj, bool _destroy = false)
    {
        displayList.Remove(_obj);

        if (_obj == null)
            return;

        // While more than maxCount live objects exist, a returned object is destroyed instead of
        // parked; e.g. maxCount 5 with 6 created destroys it, leaving 5.
        if (maxCount > 0)
        {
            if (Count > maxCount)
            {
                _destroy = true;
            }
        }

        if (_destroy)
        {
            // Dropped from both lists so Require never hands out the destroyed object.
            hideList.Remove(_obj);
            _obj.Destroy();
            gameObjecPool.Remove(_obj);
            return;
        }

        // Keeps hideList free of duplicates when one object is recycled twice.
        if (hideList.Contains(_obj))
            return;

        hideList.Add(_obj);
        _obj.SetActive(false);

        //场景切换会将Actor上的Item清除，预设其是active是不正确的 
        _obj.transform.parent = null;
    }


    /// <summary>
    /// 获取对象
    /// </summary>
    public GameObject Require(GameObject _parent, GameObject _prefab, bool _resetPos = true)
    {
        GameObject result = null;

        // HideCount prunes destroyed entries first, so hideList[0] is live.
        if (HideCount > 0)
        {
            result = hideList[0];
            hideList.RemoveAt(0);

            // Without a parent, a reused object stays unparented as Recycle left it.
            if (_parent != null)
            {
                Transform trans = result.transform;
                trans.parent = _parent.transform;
                trans.localRotation = Quaternion.identity;
                trans.localScale = Vector3.one;

                if (_resetPos)
                {
                    trans.localPosition = Vector3.zero;
                }
            }
        }
        else
        {
            // Only newly instantiated objects join gameObjecPool; reused ones are already tracked.
            result = NGUITools.AddChild(_parent, _prefab);
            if (result == null)
            {
                Debug.LogError("the Component doesn't exist,should create the label");
                return null;
            }

            gameObjecPool.Add(result);
        }

        displayList.Add(result);
        result.gameObject.SetActive(true);
        return result;
    }

    /// <summary>
    /// 显示
    /// </summary>
    public void ToggleDisplay(bool _open)
    {
        foreach (GameObject obj in displayList)
        {
            if (obj == null)
                continue;

            obj.SetActive(_open);
        }
    }

    public void ToggleDisplay(GameObject go, bool _open)
    {
        go.SetActive(_open);
    }


    /// <summary>
    /// Destroys every object the pool created, shown or hidden, then empties all three lists.
    /// </summary>
    public void Clear()
    {
        foreach (var gameObject in gameObjecPool)
        {
            if (gameObject == null)
            {
                continue;
            }

            GameObject.Destroy(gameObject);
        }

        gameObjecPool.Clear();
        displayList.Clear();
        hideList.Clear();
    }

    /// <summary>
    /// True for null or destroyed objects, which Unity compares equal to null.
    /// </summary>
    public static bool Predicate(GameObject _widget)
    {
        if (_widget == null)
        {
            return true;
        }

        return false;
    }
}
