/*
 * Builds assetversion.txt manifests. GenAll writes one into each direct subfolder of path. Each
 * manifest lists the .unity3d files that CommonUtility.GetFileList finds under that subfolder, as
 * tab-separated rows below a two-line header.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
/// <summary>
/// 把目录下所有*.unity3d整合成一个assetversion.txt文件
/// </summary>
public class GenAssetVersion
{
	private static string title = "相对路径\t版本\t优先级\t容量kb\tCRC校验值\r\nPath\tVersion\tPriority\tSize\tCrc";

	/// <summary>
	/// 生成path下的目录的assetversion.txt(d:\a\1.0.0.1\ef\assetversion.txt)
	/// </summary>
	/// <param name="path"></param>
	public static void GenAll(string path)
	{
		string[] dirs = Directory.GetDirectories(path);
		foreach (string dir in dirs)
		{
			string content = Gen(dir);
			LocalSave.SaveFile(Path.Combine(dir, "assetversion.txt"), content);
		}
	}

	public static string Gen(string path)
	{
		string content = title;
		// Slashes are made uniform so that the path + "/" prefix can be cut from each file path.
		path = path.Replace("\\", "/");
		Debug.Log("GenAssetVersion: path: " + path);
		List<string> result = CommonUtility.GetFileList(path, "*.unity3d", true);
		foreach (string file in result)
		{
			string item = file.Replace("\\", "/");
			Debug.Log("findFile: " + item);
			byte[] bytes = LocalSave.GetFileByBytes(item);
			string crc = CRC.CRC16Str(bytes);
			// Size in KB, rounded up: 1025 bytes gives (1025 + 1023) / 1024 = 2.
			int kb = (bytes.Length + 1023) / 1024;
			content += string.Format("\r\n{0}\t{1}\t{2}\t{3}\t{4}", item.Replace(path + "/", string.Empty), 1, 1, kb, crc);
		}
		return content;
	}
}
