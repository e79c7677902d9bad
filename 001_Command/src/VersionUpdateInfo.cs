/*
 * Holds a total file count and total size for an update.
 */
using UnityEngine;

public class VersionUpdateInfo
{
    public int totalFiles;
    public int totalSize;
}
