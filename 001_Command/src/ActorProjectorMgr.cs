/*
 * Static helpers that place shared visual markers on actors and hand out reusable effect objects.
 * Single markers are instantiated from Resources on first request, kept in static fields and moved
 * between actors by reparenting, so only one of each is kept. These markers are the target lock,
 * the boss and leader rings, the warning circle, the boss pointer, the guide arrow and the
 * pre-cast flash. Per-actor rings and run dust come from GameObjectPool instances. Gold coin,
 * blood and energy pickups sit in plain lists, where an inactive entry is reused before a new one
 * is instantiated. Materials are loaded lazily and cached.
 */
using UnityEngine;
using System.Collections.Generic;

public class ActorProjectorMgr
{
    /// <summary>
    /// Sid of the actor most recently passed to SetTargetLock; HideTargetLock leaves it unchanged.
    /// </summary>
    public static int targetSid;
	/// <summary>
	/// Shared lock-on marker, created on demand by GetTargetLock and reparented onto each new
	/// target.
	/// </summary>
	public static GameObject targetLock = null;
	
	/// <summary>
	/// Looked up once by name when the class is first used; Shader.Find gives null if no shader of
	/// that name is available.
	/// </summary>
	public static Shader alphaShader = Shader.Find ("Custom/21-Color-ZWrite");
	private static GameObject attackerRingPrefab = null;
	private static GameObjectPool attackerRingList = new GameObjectPool(10);
		
	private static GameObject defenderRingPrefab = null;
	private static GameObjectPool defenderRingList = new GameObjectPool(10);
	
	private static GameObject runDustPrefab = null;
	private static GameObjectPool runDustList = new GameObjectPool(10);
	
	private static GameObject bossRing = null;
	private static GameObject leaderRing = null;
	
	private static GameObject warningRange = null;
	
	/// <summary>
	/// Actor whose outline SetTargetOutLine last turned on; HideLastTargetOutLine keeps the
	/// reference.
	/// </summary>
	private static BaseObject lastTargetObj = null;
	
	private static GameObject pointToBoss = null;
	
	private static GameObject goldCoinPrefab = null;
	/// <summary>
	/// Every gold coin handed out, active or not; GetGoldCoin reuses inactive entries and drops
	/// destroyed ones.
	/// </summary>
	public static List<GameObject> goldCoinList = new List<GameObject>();
	
	private static GameObject bloodPrefab = null;
	public static List<GameObject> bloodList = new List<GameObject>();
	
	private static GameObject energyPrefab = null;
	public static List<GameObject> energyList = new List<GameObject>();
	
	private static GameObject arrow = null;
	private static HeadUpNotice arrowNotice = null;
	
	private static Material outlineMat = null;
	public static Material OutlineMat
	{
		get
		{
			// The as-cast yields null when the asset is missing or is not a Material; the field
			// then stays null and the load is tried again on the next read.
			if (outlineMat == null) {
				outlineMat = Resources.Load("Materials/OutlineSolid2") as Material;
			}
			return outlineMat;
		}
	}
	
	private static Material stoneMat = null;
	public static Material StoneMat
	{
		get
		{
			if (stoneMat == null) {
				stoneMat = Resources.Load("Materials/Stone") as Material;
			}
			return stoneMat;
		}
	}
	
	private static Material iceMat = null;
	public static Material IceMat
	{
		get
		{
			if (iceMat == null) {
				iceMat = Resources.Load("Materials/Ice") as Material;
			}
			return iceMat;
		}
	}
	
	private static Material lightMat = null;
	public static Material LightMat
	{
		get
		{
			if (lightMat == null) {
				lightMat = Resources.Load("Materials/OutlineGlow1") as Material;
			}
			return lightMat;
		}
	}
	
	private static GameObject preCastFlash = null;
	public static GameObject PreCastFlash
	{
		get
		{
			// Reading the property has a side effect: the cached flash is activated on every
			// access, not only when it is first created.
			if (preCastFlash == null) {
				preCastFlash = Object.Instantiate(Resources.Load("Prefab/PreCastFlash")) as GameObject;
			}
			preCastFlash.SetActive(true);
			return preCastFlash;
		}
	}
	
	public void SetOutlineColor(Color _color)
	{
		if (OutlineMat != null) {
			// Writes to the shared material loaded from Resources, so the colour reaches every
			// renderer that uses it; nothing happens if the load failed.
			OutlineMat.SetVector("_echoGlowColor", _color);
		}
	}
	
	private static GameObject GetWarningRange()
	{
		if (warningRange == null)
		{
			warningRange = Object.Instantiate(Resources.Load("Prefab/circle")) as GameObject;
		}
		return warningRange;
	}
	
	/// <summary>
	/// Moves the one cached circle under the given actor and scales it by range/10 on all axes,
	/// e.g. range 25 gives scale 2.5. Calling it for a second actor takes the circle away from the
	/// first.
	/// </summary>
	public static GameObject SetWarningRange(GameObject actor, float range)
	{
		GameObject warningRange = GetWarningRange();
		warningRange.transform.parent = actor.transform;
		warningRange.transform.localScale = new Vector3(range/10f, range/10f, range/10f);
		warningRange.transform.localPosition = Vector3.zero;
		return warningRange;
	}
	
	public static void HideWarningRange(GameObject warningRange)
	{
		if (warningRange != null)
		{
			warningRange.Destroy();
			warningRange = null; 
		}
	}
	
	private static GameObject GetTargetLock()
	{
		if (targetLock == null)
		{
			targetLock = Object.Instantiate(Resources.Load("Prefab/E_Aura_Target_1")) as GameObject;
		}
		return targetLock;
	}
	
	public static void SetTargetLock(BaseObject actor)
	{
		// The scale is the actor's radius over the default ring radius, e.g. a radius twice the
		// default doubles the marker.
		float scale = actor.actorView.GetRadius()/Singleton<GeneralDefine>.Instance.RingDefaultRadius;
		GameObject targetLock = GetTargetLock();
		// Reactivated here because HideTargetLock only deactivates the marker and keeps it.
		targetLock.SetActive(true);
        targetSid = actor.sid;
		// Parenting with zero local position centres the marker on the actor and makes it move
		// with it.
		targetLock.transform.parent = actor.gameObject.transform;
		targetLock.transform.localScale = new Vector3(scale,scale,scale);
		targetLock.transform.localPosition = Vector3.zero;
	}
	
	public static void HideTargetLock()
	{
		if (targetLock != null)
		{
			targetLock.SetActive(false);
		}
	}
	
	public static GameObject GetBossRing(GameObject actor , float actorRadius)
	{
		if (bossRing == null)
		{
			bossRing = Object.Instantiate(Resources.Load("Prefab/E_Aura_Boss_1")) as GameObject;
		}
        // The active state is left as it is, so a ring deactivated by HideBossRing comes back
        // still inactive.
        bossRing.transform.parent = actor.transform;
		bossRing.transform.localPosition = new Vector3(0, 0.1f, 0);
		float scale = actorRadius/Singleton<GeneralDefine>.Instance.RingDefaultRadius;
		bossRing.transform.localScale = new Vector3(scale,scale,scale);
		return bossRing;
	}
	
	public static void HideBossRing()
	{
        if(bossRing == null) return;
		bossRing.SetActive(false);
		// Detaching keeps the cached ring from being destroyed along with the actor, since Unity
		// destroys children with their parent.
		bossRing.transform.parent = null;
	}
	
	public static GameObject GetLeaderRing(GameObject actor , float actorRadius)
	{
		if (leaderRing == null)
		{
			leaderRing = Object.Instantiate(Resources.Load("Prefab/E_Aura_Leader_1")) as GameObject;
		}
        leaderRing.transform.parent = actor.transform;
		leaderRing.transform.localPosition = new Vector3(0, 0.1f, 0);
		float scale = actorRadius/Singleton<GeneralDefine>.Instance.RingDefaultRadius;
		leaderRing.transform.localScale = new Vector3(scale,scale,scale);
		return leaderRing;
	}
	
	public static void HideLeaderRing(GameObject ring)
	{
		leaderRing.SetActive(false);
        // Same detach as HideBossRing, so the cached leader ring outlives the actor it was on.
        leaderRing.transform.parent = null;
	}
	
	public static GameObject GetAttackerRing(GameObject actor , float actorRadius)
	{
		// Unlike the boss and leader rings these come from a pool, so several actors can carry one
		// at once; only the prefab reference is loaded here and handed to the pool with the actor.
		if (attackerRingPrefab == null)
		{
			attackerRingPrefab = Resources.Load("Prefab/E_Aura_Teammate_1") as GameObject;
		}
		GameObject ring = attackerRingList.Require(actor, attackerRingPrefab);
		// Set in local space, 0.1 above the actor's origin, and scaled by radius like the target
		// lock.
		ring.transform.localPosition = new Vector3(0, 0.1f, 0);
		float scale = actorRadius/Singleton<GeneralDefine>.Instance.RingDefaultRadius;
		ring.transform.localScale = new Vector3(scale,scale,scale);
		return ring;
	}
	
	public static void HideAttackerRing(GameObject ring)
	{
		// Hands the ring back to the pool instead of destroying it.
		attackerRingList.Recycle(ring);
	}
	
	public static GameObject GetDefenderRing(GameObject actor , float actorRadius)
	{
		if (defenderRingPrefab == null)
		{
			defenderRingPrefab = Resources.Load("Prefab/E_Aura_Mob_1") as GameObject;
		}
		GameObject ring = defenderRingList.Require(actor, defenderRingPrefab);
		ring.transform.localPosition = new Vector3(0, 0.1f, 0);
		float scale = actorRadius/Singleton<GeneralDefine>.Instance.RingDefaultRadius;
		ring.transform.localScale = new Vector3(scale,scale,scale);
		return ring;
	}
	
	public static void HideDefenderRing(GameObject ring)
	{
		defenderRingList.Recycle(ring);
	}
	
	public static GameObject GetRunDust(GameObject actor)
	{	
		if (runDustPrefab == null)
		{
			runDustPrefab = Resources.Load("Prefab/E_Run_Dust") as GameObject;
		}
		GameObject runDust = runDustList.Require(actor, runDustPrefab);
		
		runDust.transform.localPosition = new Vector3(0, 0.1f, 0);
		// Run dust is scaled by the global model scale rather than by the actor's radius.
		runDust.transform.localScale = new Vector3(Singleton<GeneralDefine>.Instance.ModelScale, Singleton<GeneralDefine>.Instance.ModelScale, Singleton<GeneralDefine>.Instance.ModelScale);
		return runDust;
	}
	
	public static void HideRunDust(GameObject _runDust)
	{
		runDustList.Recycle(_runDust);
	}
	
	public static void SetPointToBoss(GameObject actor , GameObject boss)
	{	
		// One cached pointer is created with a PointToBoss component; each call retargets it
		// through followTarget and pointTarget and activates it.
		if (pointToBoss == null)
		{
			pointToBoss = Object.Instantiate(Resources.Load("Prefab/PointToBoss")) as GameObject;
			pointToBoss.AddComponent<PointToBoss>();
		}
		PointToBoss main = pointToBoss.GetComponent<PointToBoss>();
		main.followTarget = actor;
		main.pointTarget = boss;
		pointToBoss.SetActive(true);
		
		pointToBoss.transform.localScale = new Vector3(Singleton<GeneralDefine>.Instance.ModelScale, Singleton<GeneralDefine>.Instance.ModelScale, Singleton<GeneralDefine>.Instance.ModelScale);
	}
	
	public static void HidePointToBoss()
	{
		if (pointToBoss == null) return;
		// Deactivates the pointer but keeps its targets until the next SetPointToBoss.
		pointToBoss.SetActive(false);
	}
	
	public static void SetArrow(GameObject _actor, GameObject _target)
	{
		// The PointToTarget component is added once at creation and re-initialised with the new
		// actor and target on every call.
		if (arrow == null)
		{
			arrow = Object.Instantiate(Resources.Load("Prefab/Model/Arrow")) as GameObject;
			arrow.AddComponent<PointToTarget>();
		}

		PointToTarget pti = arrow.GetComponent<PointToTarget>();
		pti.Init(_actor,_target);
		
		// 箭头上的提示
		GameObject arrowMesh = arrow.transform.Find("Bone001").gameObject;
		if(arrowMesh != null)
		{
			// The notice is stored so HideArrow can return it to HeadUpNoticeMgr.
			arrowNotice = HeadUpNoticeMgr.ShowNotice(arrowMesh, DungeonDefine.Instance.GuideHeight);
		}
	}
	
	public static void HideArrow()
	{
		if (arrow != null)
		{
			PointToTarget pti = arrow.GetComponent<PointToTarget>();
			// The arrow is hidden through its component and then detached from any parent.
			pti.Hide();
			arrow.transform.parent = null;
		}
		if(arrowNotice != null)
		{
			HeadUpNoticeMgr.Recycle(arrowNotice);
		}
	}
	
	
	public static void SetTargetOutLine(BaseObject baseObj)
	{
		// Turns off the previous outline before turning on the new one; passing the same object
		// twice ends with it outlined.
		HideLastTargetOutLine();
		baseObj.Outline(true);
		lastTargetObj = baseObj;
	}
	
	public static void HideLastTargetOutLine()
	{
		if (lastTargetObj != null) lastTargetObj.Outline(false);
	}
	
	/// <summary>
	/// Scans from the end so that Remove inside the loop does not shift entries still to be
	/// visited. Remove(null) takes out the first null it finds, which is a destroyed object at some
	/// index. An inactive coin is reactivated before it is returned, like a new one.
	/// </summary>
	public static GameObject GetGoldCoin()
	{
		int goldCoinCount = goldCoinList.Count;
		for (int i=goldCoinCount-1; i>=0; --i)
		{
			GameObject goldCoin = goldCoinList[i];
			if (goldCoin == null)
			{
				goldCoinList.Remove(goldCoin);
				continue;
			}
			if (goldCoin.activeSelf == false)
			{
				goldCoin.SetActive(true);
				return goldCoin;
			}
		}
		
		// Reached only when no live, inactive coin is in the list; the new instance is added so it
		// can be reused once deactivated.
		if (goldCoinPrefab == null)
		{
			goldCoinPrefab = Resources.Load("Prefab/Model/GoldCoin") as GameObject;
		}
		GameObject gC = Object.Instantiate(goldCoinPrefab) as GameObject;
		goldCoinList.Add(gC);
		return gC;
	}
	
	public static void HideAllGoldCoin()
	{
		// Each live coin is deactivated and then the list is emptied, so those objects are no
		// longer tracked and later GetGoldCoin calls instantiate new coins.
		foreach (GameObject goldCoin in goldCoinList)
		{
			if (goldCoin != null) goldCoin.SetActive(false);
		}
		goldCoinList.Clear();
	}
	
	/// <summary>
	/// Same reuse scheme as GetGoldCoin, for blood pickups in bloodList.
	/// </summary>
	public static GameObject GetBlood()
	{
		int bloodCount = bloodList.Count;
		for (int i=bloodCount-1; i>=0; --i)
		{
			GameObject blood = bloodList[i];
			if (blood == null)
			{
				bloodList.Remove(blood);
				continue;
			}
			if (blood.activeSelf == false)
			{
				blood.SetActive(true);
				return blood;
			}
		}
		
		if (bloodPrefab == null)
		{
			bloodPrefab = Resources.Load("Prefab/Model/Blood") as GameObject;
		}
		GameObject b = Object.Instantiate(bloodPrefab) as GameObject;
		bloodList.Add(b);
		return b;
	}
	
	/// <summary>
	/// Same reuse scheme as GetGoldCoin, for energy pickups in energyList.
	/// </summary>
	public static GameObject GetEnergy()
	{
		int energyCount = energyList.Count;
		for (int i=energyCount-1; i>=0; --i)
		{
			GameObject blood = energyList[i];
			if (blood == null)
			{
				energyList.Remove(blood);
				continue;
			}
			if (blood.activeSelf == false)
			{
				blood.SetActive(true);
				return blood;
			}
		}
		
		if (energyPrefab == null)
		{
			energyPrefab = Resources.Load("Prefab/Model/Energy") as GameObject;
		}
		GameObject b = Object.Instantiate(energyPrefab) as GameObject;
		energyList.Add(b);
		return b;
	}
	
	/// <summary>
	/// Deactivates each live blood pickup and then forgets all of them, as HideAllGoldCoin does for
	/// coins.
	/// </summary>
	public static void HideAllBlood()
	{
		foreach (GameObject blood in bloodList)
		{
			if (blood != null) blood.SetActive(false);
		}
		bloodList.Clear();
	}
}
