/*
 * Lists file names under a folder inside Application.dataPath and picks out those naming classes
 * that derive from a given base class. GetPathAllClassName turns GetPathAllFileName's results into
 * types with Type.GetType and filters them with ReflectUtility.IsTheBaseType.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System;

public static class DirectoryUtility
{
    public static List<string> GetPathAllFileName(string _path, string _pattern)
    {
        List<string> directoryPathList = new List<string>();
        directoryPathList.Add(Application.dataPath + "/" + _path);
        // Only the folder itself and its direct subfolders are searched, because GetDirectories
        // without a search option does not descend further.
        string[] dir = Directory.GetDirectories(Application.dataPath + "/" + _path);
        directoryPathList.AddRange(dir);

        List<string> tResult = new List<string>();
        for (int i = 0; i < directoryPathList.Count; i++)
        {
            string[] files = Directory.GetFiles(directoryPathList[i], _pattern);
            foreach (string item in files)
            {
                // Keeps only the bare file name, whatever separator the returned paths use.
                tResult.Add(Path.GetFileName(item));
            }
        }
        return tResult;
    }

    public static List<string> GetPathAllClassName(string _path, string _pattern, string _baseClass)
    {
        List<string> classNameList = new List<string>();

        // A name without an assembly qualifier resolves only in the executing assembly or
        // mscorlib, and an unresolved name returns null.
        Type baseType = Type.GetType(_baseClass);
        if (baseType == null)
        {
            return classNameList;
        }

        List<string> fileNameList = GetPathAllFileName(_path, _pattern);
        for (int i = 0; i < fileNameList.Count; ++i)
        {
            // Replace strips every ".cs" occurrence, so "Player.cs" becomes "Player"; files whose
            // names match no loadable type are skipped.
            string className = fileNameList[i].Replace(".cs", string.Empty);
            Type childType = Type.GetType(className);
            if (childType == null)
                continue;

            if (ReflectUtility.IsTheBaseType(childType, baseType))
            {
                classNameList.Add(className);
            }
        }
        return classNameList;
    }
}
