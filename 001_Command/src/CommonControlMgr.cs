/*
 * Lazily loads seven UI prefabs through LocalAssetMgr and caches each in its own field. Each
 * property loads its asset on first read and returns the cached reference on later reads. The
 * properties return the loaded prefab asset as is; no instance is created here.
 */
using UnityEngine;

public class CommonControlMgr : Singleton<CommonControlMgr>
{
	GameObject prefabTaskReward;
    public GameObject PrefabTaskReward
	{
		get
		{
			// Unity's == null also holds for a destroyed object, so a prefab that was unloaded is
			// loaded again. A load that returned null is retried on the next read.
			if(prefabTaskReward == null)
			{
				prefabTaskReward = Singleton<LocalAssetMgr>.Instance.Load_UIAsset<GameObject>("TaskReward.prefab");
			}
			return prefabTaskReward;
		}
	}

    GameObject prefabItem;
    public GameObject PrefabItem
    {
        get
        {
            if (prefabItem == null)
            {
                prefabItem = Singleton<LocalAssetMgr>.Instance.Load_UIAsset<GameObject>("Reward.prefab");
            }
            return prefabItem;
        }
    }

	GameObject prefabCurrency;
	public GameObject PrefabCurrency
	{
		get
		{
			if(prefabCurrency == null)
			{
				prefabCurrency = Singleton<LocalAssetMgr>.Instance.Load_UIAsset<GameObject>("Currency.prefab");
			}
			return prefabCurrency;
		}
	}
	
    GameObject prefabCard;
    public GameObject PrefabCard
    {
        get
        {
            if (prefabCard == null)
            {
                // Loads the same asset name that CardPoolManager passes to its pool.
                prefabCard = Singleton<LocalAssetMgr>.Instance.Load_UIAsset<GameObject>("OwnCard.prefab");
            }
            return prefabCard;
        }
    }

    GameObject viewCard;
    public GameObject ViewCard
    {
        get
        {
            if (viewCard == null)
            {
                viewCard = Singleton<LocalAssetMgr>.Instance.Load_UIAsset<GameObject>("CardView.prefab");
            }
            return viewCard;
        }
    }

    GameObject viewCardchip;
    public GameObject ViewCardchip
    {
        get
        {
            if (viewCardchip == null)
            {
                viewCardchip = Singleton<LocalAssetMgr>.Instance.Load_UIAsset<GameObject>("CardFragmentView.prefab");
            }
            return viewCardchip;
        }
    }

    GameObject guildWarCard;
    public GameObject GuildWarCard
    {
        get
        {
            if (guildWarCard == null)
            {
                guildWarCard = Singleton<LocalAssetMgr>.Instance.Load_UIAsset<GameObject>("GuildWarCard.prefab");
            }
            return guildWarCard;
        }
    }

}
