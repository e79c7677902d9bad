/*
 * Hands out card objects built from OwnCard.prefab through one shared pool and takes them back;
 * with the -1 limit a recycled card is kept hidden for reuse, never destroyed.
 */
using UnityEngine;

public class CardPoolManager : Singleton<CardPoolManager>
{
	GameObjectPool OwnCardPool = new GameObjectPool(-1);

	public GameObject RequireCard(GameObject _parent, bool _resetPos = true)
	{
		GameObject result = OwnCardPool.Require(_parent, Singleton<LocalAssetMgr>.Instance.Load_UIAsset<GameObject>("OwnCard.prefab"), _resetPos);
		NGUITools.AddMissingComponent<UIWidget>(result).alpha = 1;
		return result;
	}

	public void Recycle(GameObject _card)
	{
		OwnCardPool.Recycle(_card, false);
	}
}
