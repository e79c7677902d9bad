/*
 * Static helpers for a Unity client: releasing unused assets, dumping an object's public
 * properties to text by reflection, formatting byte counts, listing files under a directory,
 * reporting network reachability, and walking transform hierarchies to find bones, find a
 * RunEffect node or set layers. The methods share no state. The property dump and the file listing
 * both recurse, passing one StringBuilder or one pair of lists through every call.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Reflection;

public class CommonUtility
{
    //主要用于 美术预览参考图片：用来彻底“释放”一个预览图！
    //预览图 在使用后，一定要 释放原美术图（十几M），改用缩略图（几百k）！
    public static void ReleaseMem()
    {
        Debug.LogWarning("ReleaseMem");
        // UnloadUnusedAssets only starts an asynchronous unload, and the GC.Collect after it runs
        // immediately without waiting for the unload to finish.
        Resources.UnloadUnusedAssets();
        System.GC.Collect();
    }

    //遍历对象 输出所有字段及值，用于测试用
    public static string GetInfoPropertys(object objInfo, StringBuilder strB = null)
    {
        // Encrypted payloads are never expanded. A fixed marker string is returned, and nothing is
        // appended to strB.
        if (objInfo is c2g.C_EncryptedData.data)
            return "make_C1099_EncryptedData";
        try
        {
            if (null == strB) strB = new StringBuilder();
            if (null == objInfo) return strB.ToString();
            System.Type type = objInfo.GetType();
            // Generic types that implement ICollection print their count and then each element
            // recursively. Any other generic type prints NULL.
            if (type.IsGenericType)
            { //泛型  
                System.Collections.ICollection items = objInfo as System.Collections.ICollection;
                if (null != items)
                {
                    strB.AppendFormat("size:{0}", items.Count);
                    foreach (var item in items)
                    { //System.Object
                        GetInfoPropertys(item, strB);
                    }
                }
                else
                    strB.Append("NULL");
                return strB.ToString();
            }
            else
            { //非泛型
                strB.AppendFormat("[", new object[0]);
                // Value types and strings end the recursion by printing their ToString inside
                // brackets.
                if (type.IsValueType || objInfo is string)
                {
                    strB.AppendFormat(objInfo.ToString() + "]", new object[0]);
                    return strB.ToString();
                }
                PropertyInfo[] infos = type.GetProperties();
                foreach (var info in infos)
                {
                    string ItemName = info.Name;
                    string ItemType = info.PropertyType.Name;
                    object objValue = info.GetValue(objInfo, null);
                    // A property that returns the object itself is skipped, which stops that
                    // direct self-reference from recursing endlessly.
                    if (object.ReferenceEquals(objValue, objInfo))
                        continue;
                    // Value types and type names starting with String are printed inline. Every
                    // other property is prefixed with its type and name and then recursed into.
                    if (info.PropertyType.IsValueType || info.PropertyType.Name.StartsWith("String"))
                    {
                        string strValue = (objValue == null) ? "NULL" : objValue.ToString();
                        strB.AppendFormat("{0}: {1}, ", ItemName, strValue);
                    }
                    else
                    {
                        strB.AppendFormat("({0}){1}:[", ItemType, ItemName);
                        GetInfoPropertys(objValue, strB);
                        strB.Append("]");
                    }
                }
                strB.AppendLine("], ");
                return strB.ToString();
            }
        }
        catch (System.Exception e)
        {
            // Any exception, including one thrown by a property getter, logs its message and
            // returns an empty string. Text already appended stays in a caller-supplied strB.
            Debug.LogError(e.Message);
            return string.Empty;
        }
    }

    //通过这个方法可以换算成整数
    public static string CountSize(long Size)
    {
        string strSize = string.Empty;
        long factSize = 0;
        factSize = Size;
        // No unit is appended, and F0 rounds to a whole number. For example, 1600 bytes gives
        // 1600/1024 = 1.5625, shown as 2; 5,000,000 gives about 4.77 MB, shown as 5. Values under
        // 1024, including negatives, print unchanged.
        if (factSize < 1024.00)
        {
            strSize = factSize.ToString("F0");
        }
        else if (factSize >= 1024.00 && factSize < 1048576)
        {
            strSize = (factSize / 1024.00).ToString("F0");
        }
        else if (factSize >= 1048576 && factSize < 1073741824)
        {
            strSize = (factSize / 1024.00 / 1024.00).ToString("F0");
        }
        else if (factSize >= 1073741824)
        {
            strSize = (factSize / 1024.00 / 1024.00 / 1024.00).ToString("F0");
        }
        return strSize;
    }

    //遍历指定 文件路径 下所有 指定类型 的文件（*.*表示全部）
    public static List<string> GetFileList(string strDir, string strFilePattern, bool bIsRecursive)
    {
        List<string> arrDirs = new List<string>();
        List<string> arrFiles = new List<string>();
        // The subdirectories collected along the way are discarded; only file paths are returned.
        GetFileList(strDir, strFilePattern, arrDirs, arrFiles, bIsRecursive);
        return arrFiles;
    }
    //遍历指定 文件路径 下所有 指定类型 的文件（*.*表示全部）
    public static void GetFileList(string strDir, string strFilePattern, List<string> arrDirs, List<string> arrFiles, bool bIsRecursive)
    {
        if (string.IsNullOrEmpty(strDir))
            return;
        // Any IO or access error is swallowed, so a failing directory adds nothing while results
        // gathered earlier remain.
        try
        {
            string[] files = Directory.GetFiles(strDir, strFilePattern);
            string[] dirs = Directory.GetDirectories(strDir);
            // A directory's own files are added before its subdirectories are visited, so the
            // results come out depth-first.
            foreach (string file in files)
                arrFiles.Add(file);
            foreach (string dir in dirs)
                arrDirs.Add(dir);
            if (bIsRecursive && dirs.Length > 0)
            {
                foreach (string dir in dirs)
                {
                    GetFileList(dir, strFilePattern, arrDirs, arrFiles, bIsRecursive);
                }
            }
        }
        catch
        {
        }
    }

    public static string GetPlatFormName()
    {
        // Returns a fixed value whatever the running platform.
        return "android";
    }

    public static string GetNetTypeName()
    {
        // Reachability maps to None, to Carrier for mobile data, and to Local otherwise.
        // IsWellNetwork below is true only for a local-area connection.
        if (Application.internetReachability == NetworkReachability.NotReachable)
            return "None";
        else if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork)
            return "Carrier";
        return "Local";
    }

    public static bool IsWellNetwork()
    {
        return (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork);
    }


    public static Transform GetBone(GameObject model, string modelName)
    {
        // Tries four root bone names in order under the child named modelName. If none exists, it
        // logs an error and returns null.
        Transform handBone = model.transform.Find(modelName + "/Bip01");
        if (handBone == null)
        {
            handBone = model.transform.Find(modelName + "/Bip001");
        }
        if (handBone == null)
        {
            handBone = model.transform.Find(modelName + "/Bip002");
        }
        if (handBone == null)
        {
            handBone = model.transform.Find(modelName + "/Bone001");
        }
        if (handBone == null)
        {
            Debug.LogError("找不到骨骼:" + modelName);
        }

        return handBone;
    }

    public static Transform GetRunEffect(GameObject model)
    {
        Transform handBone = FindRunEffect(model.transform);
        if (handBone != null)
        {
            // The found effect is deactivated before it is returned.
            handBone.gameObject.SetActive(false);
        }
        return handBone;
    }
    public static Transform FindRunEffect(Transform t)
    {
        int i = 0, j = t.childCount;
        for (; i < j; i++)
        {
            // Each child is checked for a child named RunEffect before its own subtree is
            // searched. A RunEffect sitting directly under the starting transform is therefore
            // never matched, and the first hit in depth-first order wins.
            Transform child = t.GetChild(i).FindChild("RunEffect");
            if (child != null)
            {
                return child;
            }

            Transform result = FindRunEffect(t.GetChild(i));
            if (result != null)
            {
                return result;
            }
        }
        return null;
    }

    public static void SetLayer(GameObject go, int layer)
    {
        // The layer is set on go and then, recursively, on every descendant.
        go.layer = layer;
        Transform t = go.transform;
        int i = 0, cnt = t.childCount;
        for (; i < cnt; ++i)
        {
            Transform child = t.GetChild(i);
            SetLayer(child.gameObject, layer);
        }
    }
}
