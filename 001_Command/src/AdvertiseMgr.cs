/*
 * Init creates an empty GameObject named AdvertiseMgr only when none is held; Release has no body.
 */
using UnityEngine;
/// 广告管理类
public class AdvertiseMgr : Singleton<AdvertiseMgr>
{
    GameObject instance;
    public void Init()
    {
        if (null == instance)
        {
            instance = new GameObject();
            instance.name = "AdvertiseMgr";
        }
    }

    public void Release()
    {

    }
}
