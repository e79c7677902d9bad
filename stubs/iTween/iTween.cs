// Stand-in for the iTween animation library (outside code, compiled into Game as Unity projects
// hold it as source), written from this project's calls: Hash builds the argument table; MoveTo
// moves an object along "path" (or to "position") over "time" after "delay" and then sends
// "oncomplete" to it; ShakePosition shakes it by "amount" for "time" and puts it back.
// iTweenPath keeps the named paths that objects carrying it register.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour
{
    private Vector3[] path;
    private float time;
    private float delay;
    private float elapsed;
    private string oncomplete;
    private bool shake;
    private Vector3 amount;
    private Vector3 start;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable table = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            table[args[i]] = args[i + 1];
        }
        return table;
    }

    static float GetFloat(Hashtable args, string key)
    {
        return args.Contains(key) ? System.Convert.ToSingle(args[key]) : 0f;
    }

    public static void MoveTo(GameObject target, Hashtable args)
    {
        iTween tween = target.AddComponent<iTween>();
        tween.Setup(args);
        if (args.Contains("path") && args["path"] is Vector3[])
        {
            tween.path = (Vector3[])args["path"];
        }
        else if (args.Contains("position"))
        {
            tween.path = new Vector3[] { target.transform.position, (Vector3)args["position"] };
        }
    }

    public static void ShakePosition(GameObject target, Hashtable args)
    {
        iTween tween = target.AddComponent<iTween>();
        tween.Setup(args);
        tween.shake = true;
        tween.amount = args.Contains("amount") ? (Vector3)args["amount"] : Vector3.zero;
        tween.start = target.transform.localPosition;
    }

    void Setup(Hashtable args)
    {
        time = GetFloat(args, "time");
        delay = GetFloat(args, "delay");
        oncomplete = args.Contains("oncomplete") ? (string)args["oncomplete"] : null;
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        if (elapsed < delay)
        {
            return;
        }
        float factor = time > 0f ? Mathf.Clamp01((elapsed - delay) / time) : 1f;
        if (shake)
        {
            transform.localPosition = factor < 1f ? start + new Vector3(amount.x * Random.Range(-1f, 1f), amount.y * Random.Range(-1f, 1f), amount.z * Random.Range(-1f, 1f)) : start;
        }
        else if (path != null && path.Length > 0)
        {
            transform.position = PointOnPath(factor);
        }
        if (factor >= 1f)
        {
            Destroy(this);
            if (!string.IsNullOrEmpty(oncomplete))
            {
                gameObject.SendMessage(oncomplete, SendMessageOptions.DontRequireReceiver);
            }
        }
    }

    /// <summary>The point at factor (0 to 1) along the path's straight segments.</summary>
    Vector3 PointOnPath(float factor)
    {
        if (path.Length == 1)
        {
            return path[0];
        }
        float scaled = factor * (path.Length - 1);
        int index = Mathf.Min((int)scaled, path.Length - 2);
        return Vector3.Lerp(path[index], path[index + 1], scaled - index);
    }
}

public class iTweenPath : MonoBehaviour
{
    private static readonly Dictionary<string, Vector3[]> paths = new Dictionary<string, Vector3[]>();

    public string pathName = string.Empty;
    public List<Vector3> nodes = new List<Vector3>();

    void Awake()
    {
        paths[pathName] = nodes.ToArray();
    }

    /// <summary>The path registered under name, or null.</summary>
    public static Vector3[] GetPath(string name)
    {
        Vector3[] path;
        return paths.TryGetValue(name, out path) ? path : null;
    }
}
