using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public static class DirectoryUtility
    {
        /// <summary>
        /// Scans the folder under Assets and its direct subfolders only, not deeper. Names are
        /// relative to the folder each file was found in, so the same file name in two folders
        /// appears twice. Whatever separator the returned paths use, only the bare file name is kept.
        /// </summary>
        public static List<string> GetPathAllFileName(string _path, string _pattern)
        {
            List<string> pathList = new List<string>();
            pathList.Add(Application.dataPath + "/" + _path);

            string[] outPath = Directory.GetDirectories(Application.dataPath + "/" + _path);
            pathList.AddRange(outPath);

            List<string> getFileName = new List<string>();
            for (int i = 0; i < pathList.Count; i++)
            {
                string[] fileList = Directory.GetFiles(pathList[i], _pattern);
                foreach (string filePath in fileList)
                {
                    getFileName.Add(Path.GetFileName(filePath));
                }
            }
            return getFileName;
        }

        public static List<string> GetPathAllClassName(string _path, string _pattern, string _baseClass)
        {
            List<string> nameList = new List<string>();

            // 基类
            Type baseType = Type.GetType(_baseClass);
            // An unresolved base class name gives an empty list.
            if (baseType == null)
            {
                return nameList;
            }

            List<string> outPath = GetPathAllFileName(_path, _pattern);
            for (int i = 0; i < outPath.Count; i++)
            {
                // The class must be named exactly like its file. Type.GetType with a bare name
                // searches only the calling assembly and mscorlib, and files it cannot resolve are
                // skipped.
                string className = outPath[i].Replace(".cs", string.Empty);
                Type classType = Type.GetType(className);
                if (classType == null)
                {
                    continue;
                }

                if (ReflectUtility.IsTheBaseType(classType, baseType))
                {
                    nameList.Add(className);
                }
            }
            return nameList;
        }
    }
