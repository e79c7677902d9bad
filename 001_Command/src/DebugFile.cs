using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using System.IO;

/// <summary>
/// 文件工具
/// </summary>
public class DebugFile : MonoBehaviour
{
    /// <summary>
    /// 是否开启游戏功能
    /// </summary>
    public static bool isOpen = false;

    /// <summary>
    /// Downloads go through plain http first (the debug switch the downloader reads).
    /// </summary>
    public static bool UseHttpDownLoad
    {
        // Read from and written to LocalSave on every access, so the value survives restarts.
        get { return LocalSave.GetBool("UseHttpDownLoad"); }
        set { LocalSave.SetBool("UseHttpDownLoad", value); }
    }

    private string toWrite = string.Empty;
    /// <summary>
    /// 测试用
    /// </summary>
    public static Dictionary<string, WWW> cacheWWW = new Dictionary<string, WWW>();
    /// <summary>
    /// Both dictionaries are static, so their entries outlive this component and stay until
    /// ClearWWW empties them.
    /// </summary>
    public static Dictionary<string, WWW> fileWWW = new Dictionary<string, WWW>();
    private string readed = string.Empty;

    public void OnGUI()
    {
        if (isOpen == false)
            return;
        Show_Open();
    }

    /// <summary>
    /// 显示开启工具菜单
    /// </summary>
    private void Show_Open()
    {
        int curPos = Screen.width - 150;
        int hIter = 10;
        int wIter = 100;
        int hval = 40 * UnityEngine.Screen.height / 640;

        if (GUI.Button(new Rect(curPos, hIter, wIter, hval), "Close"))
        {
            isOpen = false;
        }

        hIter += hval;//打开

        hIter += hval;//打开
        GUI.Label(new Rect(curPos, hIter, wIter, hval), "LocalPath");
        hIter += hval;//打开
        // Estimates the label width at 5 px per character plus 100 and right-aligns the label to
        // the screen edge. For example, a 60-character path gives a label 400 px wide that starts
        // 400 px from the right.
        int addLength = 5 * LocalSave.GetLocalPath().Length + wIter;
        GUI.Label(new Rect(Screen.width - addLength, hIter, addLength, hval), LocalSave.GetLocalPath());
        hIter += hval;//打开
        GUI.Label(new Rect(curPos - 200, hIter, wIter, hval), "toWrite");
        toWrite = GUI.TextField(new Rect(curPos - 100, hIter, wIter, hval), toWrite);
        if (GUI.Button(new Rect(curPos, hIter, wIter, hval), "Save"))
        {
            // Save and Read use the same fixed file name, so Read returns what Save last wrote.
            LocalSave.SaveFilePersist("Test.txt", toWrite);
        }
        hIter += hval;//打开
        GUI.Label(new Rect(curPos, hIter, wIter, hval), "readed::");
        hIter += hval;//打开
        GUI.Label(new Rect(curPos - 200, hIter, wIter, hval), readed);
        if (GUI.Button(new Rect(curPos, hIter, wIter, hval), "Read"))
        {
            readed = LocalSave.GetFilePersist("Test.txt");
        }
        hIter += hval;//打开
        GUI.Label(new Rect(curPos, hIter, wIter, hval), "streamingAssetsPath");
        hIter += hval;//打开
        GUI.Label(new Rect(curPos - 200, hIter, 350, hval), Application.streamingAssetsPath);
        hIter += hval;//打开
        GUI.Label(new Rect(curPos, hIter, wIter, hval), "dataPath");
        hIter += hval;//打开
        GUI.Label(new Rect(curPos - 200, hIter, 350, hval), Application.dataPath);
        hIter += hval;//打开
        if (GUI.Button(new Rect(curPos, hIter, wIter, hval), "Load File"))
        {
            StartCoroutine(loadFile("txt.unity3d"));
        }
        hIter += hval;//打开
        if (GUI.Button(new Rect(curPos, hIter, wIter, hval), "Load FromCatch"))
        {
            StartCoroutine(loadFromCatch("txt.unity3d"));
        }
        hIter += hval;//打开
        if (GUI.Button(new Rect(curPos, hIter, wIter, hval), "ClearWWW"))
        {
            ClearWWW(fileWWW);
            ClearWWW(cacheWWW);
        }
        hIter += hval;//打开
        if (GUI.Button(new Rect(curPos, hIter, wIter, hval), "Unload"))
        {
            // Unused assets are released first, and then a managed garbage collection is forced.
            Resources.UnloadUnusedAssets();
           System.GC.Collect();
        }
    }

    private void ClearWWW(Dictionary<string, WWW> wwws)
    {
        foreach (WWW loadedWWW in wwws.Values)
        {
            // Entries without an asset bundle are skipped. Unload(false) frees the bundle's data
            // but leaves objects already loaded from it alive.
            if (loadedWWW.assetBundle == null)
                continue;
            else
                loadedWWW.assetBundle.Unload(false);
        }
        wwws.Clear();
    }

    private IEnumerator loadFromCatch(string name)
    {
        WWW www = null;
        //初始读取,从服务器下载
        if (!cacheWWW.TryGetValue(name, out www))
        {
            //计时,为测试io用
            float time = Time.time;
            Debug.Log(CommTime.GetNowTimeString());

            string path = "file://" + Path.Combine(Application.streamingAssetsPath, name);
            Debug.Log(path);
            //从本地服务器下载
            www = WWW.LoadFromCacheOrDownload(path, 2);
            // Yields until the request finishes. LoadFromCacheOrDownload keys Unity's bundle cache
            // on the URL plus version 2, so the same pair is served from that cache and a
            // different version number downloads again.
            yield return www;
            while (!www.isDone)
                yield return null;

            // The error is only logged and execution continues, so the WWW is stored whether or
            // not it failed.
            if (www.error != null)
            {
                Debug.LogError("WWW download had an error:" + www.error);
            }

            cacheWWW.Add(name, www);
            // Time.time only advances between frames, so this cost counts the frames spent across
            // the yields above.
            Debug.Log("cost : " + (Time.time - time));
        }
        
        //再次读读取,从assetbundle cache下载
        float time1 = Time.time;
        AssetBundle bundle = www.assetBundle;
        Debug.LogError(bundle.LoadAll().Length);
        //计时,为测试io用
        Debug.Log("cost : " + (Time.time - time1));


        yield break;
    }

    private static void saveFile(string name, byte[] content)
    {
        // The target is inside streamingAssetsPath, and File.WriteAllBytes creates the file or
        // overwrites an existing one.
        string path = Path.Combine(Application.streamingAssetsPath, name);
        File.WriteAllBytes(path,content);
    }

    private IEnumerator loadFile(string name)
    {
        WWW www = null;
        //初始读取,从服务器下载
        if (!fileWWW.TryGetValue(name, out www))
        {
            string path = "file://" + Path.Combine(Application.streamingAssetsPath, name);
            Debug.Log(path);
            //计时,为测试io用
            float time = Time.time;
            // A plain WWW request with no version, so nothing is kept in Unity's bundle cache.
            www = new WWW(path);
            yield return www;
            
            if (www.error != null)
            {
                Debug.LogError("WWW download had an error:" + www.error);
            }
            // Stored under the requested name, so the next call goes straight to reading the
            // bundle.
            fileWWW.Add(name, www);
            //保存到本地
            saveFile("bkp.unity3d", www.bytes);
            // Logs a CRC16 of the same bytes just written to bkp.unity3d.
            Debug.Log("crc : " + CRC.CRC16Str(www.bytes));
            Debug.Log("cost : " + (Time.time - time));
        }
        //再次读读取,从assetbundle cache下载
        float time1 = Time.time;
        AssetBundle bundle = www.assetBundle;
        Debug.LogError(bundle.LoadAll().Length);
        //计时,为测试io用
        Debug.Log("cost : " + (Time.time - time1));


        yield break;
    }
}
