/*
 * Prunes a folder of per-language files down to one language. The lanuage list and the chosen
 * Index select the language. Filter then reads a two-letter code at a fixed position near the end
 * of each file name, deletes files whose code is a different language, removes untagged copies
 * that the chosen language replaces, and drops names that carry a "_1" marker. Set Index before
 * calling Filter, because Filter reads lanuage[index] and an index outside the list throws.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
/// <summary>
/// 将单语言存储的图片转换为多语言存储的图片，1_KO.PNG
/// </summary>
[ExecuteInEditMode]

public class FilesFilter : PluginSingleton<FilesFilter>
{
    /// <summary>
    /// Position 0 holds "Master", which DeleteNation refuses to remove; Index is a position in this
    /// list.
    /// </summary>
    public List<string> lanuage;
    string rootPath;
    public string RootPath
    {
        get { return rootPath; }
        set { rootPath = value; }
    }
    /// <summary>
    /// Defaults to 0, so unless it is changed Filter runs the Master branch.
    /// </summary>
    int index;
    public int Index
    {
        get { return index; }
        set { index = value; }
    }
    string nation;
    public string Nation
    {
        get { return nation; }
        set { nation = value; }
    }
    public FilesFilter()
    {
        lanuage = new List<string>();
        lanuage.Add("Master");
        lanuage.Add("EN");
        lanuage.Add("JP");
        lanuage.Add("KR");
        lanuage.Add("EA");
        lanuage.Add("KO");
        lanuage.Add("HK");
        lanuage.Add("RU");
        rootPath = string.Empty;
    }
    public void AddNation(string _nation)
    {
        // Duplicates are ignored, so each code appears once and IndexOf stays unambiguous.
        if (!lanuage.Contains(_nation))
        {
            lanuage.Add(_nation);
        }
    }
    public void DeleteNation(string _nation)
    {
        if (lanuage.IndexOf(_nation) == 0)
        {
            Debug.Log(string.Format("{0}是默认设置，您无法删除！", _nation));
            return;
        }
        if (lanuage.Contains(_nation))
        {
            lanuage.Remove(_nation);
        }
    }
	public void Filter(string _filePath)
    {
        // "Master" can never fill a two-letter slot, so this branch deletes every file tagged with
        // any known code and keeps the rest.
        if (lanuage[index] == "Master")//ok
        {
            DirectoryInfo dire = new DirectoryInfo(_filePath);
            System.IO.FileInfo[] files = dire.GetFiles();
            foreach (System.IO.FileInfo file in files)
            {
				// The code is read as the two characters starting 10 from the end. For example, a
				// name ending in "_KO" plus any 8 characters yields "KO". Names shorter than 10
				// characters are skipped.
				if (file.Name.Length < 10)
				{
					continue;
				}
				string nationFlag = file.Name.Substring(file.Name.Length - 10, 2);
				if (lanuage.Contains(nationFlag))
                {
                    file.Delete();
                }
            }
        }
        else// 删不需要的语言,ok
        {
            DirectoryInfo dire = new DirectoryInfo(_filePath);
            System.IO.FileInfo[] files = dire.GetFiles();
            foreach (System.IO.FileInfo file in files)
            {
                if (file.Name.Length < 10)
                {
                    continue;
                }
                string nationFlag = file.Name.Substring(file.Name.Length - 10, 2);
                // Deletes files tagged with a known code other than the chosen one.
                if (lanuage.Contains(nationFlag) && lanuage.IndexOf(nationFlag) != index)
                {
                    file.Delete();
                }
            }
            //||  只保留对应语言的	
            List<string> noNationNameList = new List<string>();
            // The directory is listed again so that files deleted above are absent from this pass.
            DirectoryInfo dire2 = new DirectoryInfo(_filePath);
			System.IO.FileInfo[] files2 = dire2.GetFiles();
            foreach (System.IO.FileInfo file in files2)
            {
                if (file.Name.Length < 10)
                {
                    continue;
                }
                string nationFlag = file.Name.Substring(file.Name.Length - 10, 2);
                if (lanuage[index] == nationFlag)
                {
                    // Strips the tag to get the untagged twin, e.g. "hero_KO.unity3d" yields
                    // "hero.unity3d"; Replace removes every "_KO" in the name, not only the tag.
                    noNationNameList.Add(file.Name.Replace("_" + nationFlag, string.Empty));
                }
            }
            // Deletes each untagged file that has a copy in the chosen language.
            foreach (System.IO.FileInfo file in files2)
            {
                if (noNationNameList.Contains(file.Name))
                {
                    file.Delete();
                }
            }

			DirectoryInfo dire3 = new DirectoryInfo(_filePath);
			System.IO.FileInfo[] files3 = dire3.GetFiles();
			foreach (System.IO.FileInfo file in files3)
			{
				if (file.Name.Length < 10)
				{
					continue;
				}
				string nationFlag = file.Name.Substring(file.Name.Length - 10, 2);
				// Here the code slot holds "_1", e.g. "hero_1.unity3d".
				if (nationFlag == "_1")
				{
					file.Delete();
				}
			}

			// Reuses the files3 listing that was taken before the previous loop.
			foreach (System.IO.FileInfo file in files3)
			{
				// Reads 5 characters starting 13 from the end, for example "_1_KO". Names shorter
				// than 13 characters are skipped.
				if (file.Name.Length < 13)
				{
					continue;
				}
				string nationFlag = file.Name.Substring(file.Name.Length - 13, 5);
				// Example: with KO chosen, "hero_1_KO.unity3d" reads "_1_KO" and is deleted.
				if (nationFlag == "_1_"+lanuage[index])
				{
					file.Delete();
				}
			}

        }
    }
}
