/*
 * Runs the guild hub scene. Awake stores itself in a static field, builds the rotating camera rig
 * and attaches GuildBuilding to every collider below it. Horizontal mouse drags turn the rig
 * around Y through TweenEuler, with inertia and spring-back near the ends. Clicking a building
 * outlines it, turns the rig toward it and, once that tween ends, opens the feature mapped to its
 * name. While the stage runs, three server messages can send the player back to the city.
 */
using System.Collections;
using System.Collections.Generic;
using RenreVio;
using UnityEngine;
using c2g;

public class GuildStage : Stage
{
    /// <summary>
    /// Soft yaw bounds in degrees; past them the target springs back inside.
    /// </summary>
    public int minEuler = 90;

    public int maxEuler = 280;

    /// <summary>
    /// strength is the spring rate for both drag decay and bound spring-back, percent converts drag
    /// pixels to degrees, and duration is the drag tween time.
    /// </summary>
    public int strength = 15;

    public float percent = 0.1f;

    public float duration = 0.25f;

    /// <summary>
    /// Static reference to the most recently awakened GuildStage.
    /// </summary>
    public static GuildStage guildControl;

    /// <summary>
    /// Shared across instances and cleared in every Awake before refilling.
    /// </summary>
    public static List<GuildBuilding> buildingList = new List<GuildBuilding>();

    public static System.Action OnStartGuild;

    private Transform guildCamera;

    private Transform cameraFrom;

    private Transform cameraTo;

    private TweenTransform tweenCamera;

    private Transform rotateControl;

    private TweenEuler tweenControl;

    private Vector3 touchPos = Vector3.zero;

    private Vector3 targetEulerAngle = Vector3.zero;

    /// <summary>
    /// Horizontal mouse movement in pixels from the last frame; it decays toward zero once the
    /// button is not held.
    /// </summary>
    private float delta = 0f;

    /// <summary>
    /// Tween time in use: duration for drags, 0.1 for building clicks.
    /// </summary>
    private float realDuration = 0.1f;

    private GuildBuilding previous;

    private GuildBuilding current;

    protected override void Awake()
    {
        // Set before base.Awake so the static reference is ready during base initialization.
        guildControl = this;
        GuildCameraControl();

        // Passing true includes inactive children, so hidden buildings also get a GuildBuilding.
        Collider[] boxes = GetComponentsInChildren<Collider>(true);
        buildingList.Clear();
        for (int index = 0; index < boxes.Length; index++)
        {
            buildingList.Add(NGUITools.AddMissingComponent<GuildBuilding>(boxes[index].gameObject));
        }

        base.Awake();
    }

    protected override IEnumerator OnPreRun()
    {
        // The optional static start callback fires before the message handlers are registered.
        if (OnStartGuild != null) OnStartGuild();
        // The same three (group, id) pairs are unregistered in OnDestroy; the two must stay in
        // sync.
        Singleton<ProtolHandler>.Instance.RegisterHandler(16, 23, OnDelMember, false);
        Singleton<ProtolHandler>.Instance.RegisterHandler(16, 35, OnLeaveGuild, false);
        Singleton<ProtolHandler>.Instance.RegisterHandler(16, 36, OnDissoveGuild, false);
        return base.OnPreRun();
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();

        Singleton<ProtolHandler>.Instance.UnregisterHandler(16, 23, OnDelMember);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(16, 35, OnLeaveGuild);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(16, 36, OnDissoveGuild);
    }

    private void OnDelMember(NetworkPacket _msg)
    {
        c2g.S_DelMember.data data2 = _msg.GetPacketData<c2g.S_DelMember.data>();
        // Returns to the city only when the removed member's cid is the local player's id.
        if (data2.cid == Singleton<PlayerInforMgr>.Instance.playerInfo.id)
        {
            Send.SendMsg(SendType.ReturnCity, new System.Action(DefaultOpen.OpenMainWindow));
        }
    }

    private void OnLeaveGuild(NetworkPacket _msg)
    {
        c2g.S_LeaveGuild.data data2 = _msg.GetPacketData<c2g.S_LeaveGuild.data>();
        // Leave and dissolve replies return to the city only on success.
        if (data2.success)
        {
            Send.SendMsg(SendType.ReturnCity, new System.Action(DefaultOpen.OpenMainWindow));
        }
    }

    private void OnDissoveGuild(NetworkPacket _msg)
    {
        c2g.S_DissoveGuild.data data2 = _msg.GetPacketData<c2g.S_DissoveGuild.data>();
        if (data2.success)
        {
            Send.SendMsg(SendType.ReturnCity, new System.Action(DefaultOpen.OpenMainWindow));
        }
    }

    /// <summary>
    /// Opens the guild window with the resource bar and sends four data queries for dungeons,
    /// mercenaries, buildings and donations.
    /// </summary>
    public static void EnterGuildStage()
    {
        WindowManager.Instance.OpenAndRecordAllOpen<GuildStageWindow>(BaseWindowWrapper<GuildStageWindow>.instance, BaseWindowWrapper<PlayerResourceBarWindow>.instance);
        Singleton<GuildDungeonMgr>.Instance.Send_QueryGuildDungeonList();
        Singleton<GuildMercenaryMgr>.Instance.Send_QueryGuildMercenaryList();
        Singleton<GuildDonateMgr>.Instance.Send_QueryBuldingInfo();
        Singleton<GuildDonateMgr>.Instance.Send_QueryDonateTimes();
    }

    public static void EnterGuilddungeon()
    {
        DefaultOpen.OpenGuildDungeonWindow();
    }

    public static void EnterPVESchool()
    {
        DefaultOpen.OpenGuildDonateWindow(GuildBuildingType.GBType_CopySchool);
    }

    public static void EnterGuildWar()
    {
        GameMessage.ShowMessage("notopen");
    }

    public static void EnterGiftHouse()
    {
        DefaultOpen.OpenGuildDonateWindow(GuildBuildingType.GBType_WelfareHouse);
    }

    public static void EnterGuildCity()
    {
        WindowManager.Instance.OpenAndRecordAllOpen<GuildInfoWindow>(BaseWindowWrapper<GuildInfoWindow>.instance, BaseWindowWrapper<PlayerResourceBarWindow>.instance);
    }

    public static void EnterGuildShop()
    {
        BaseWindowWrapper<ShopStaticWindow>.instance.OpenWindow(StoreType.GuildStore);
    }

    public static void EnterPVPSchool()
    {
        DefaultOpen.OpenGuildDonateWindow(GuildBuildingType.GBType_ArenaSchool);
    }

    public void GuildCameraControl()
    {
        // The rig is found by the name "GuildCamera", turned to 180° yaw, and its child camera is
        // tilted 12° down.
        GameObject guildCameraGo = GameObject.Find("GuildCamera");
        rotateControl = guildCameraGo.transform;

        rotateControl.rotation = Quaternion.Euler(new Vector3(0f, 180f, 0f));
        targetEulerAngle = rotateControl.rotation.eulerAngles;

        guildCamera = guildCameraGo.GetComponentInChildrenFast<Camera>().transform;
        NGUITools.AddMissingComponent<UICamera>(guildCamera);
        guildCamera.localEulerAngles = new Vector3(12f, 0f, 0f);

        // Marker transforms under the rig: "Camera From" copies the camera's local pose, and
        // "Camera To" sits 50 units behind it with 15° more yaw.
        GameObject fromGo = new GameObject("Camera From");
        cameraFrom = fromGo.transform;
        cameraFrom.parent = rotateControl;
        cameraFrom.localPosition = guildCamera.localPosition;
        cameraFrom.localEulerAngles = guildCamera.localEulerAngles;

        GameObject toGo = new GameObject("Camera To");
        cameraTo = toGo.transform;
        cameraTo.parent = rotateControl;
        cameraTo.position = guildCamera.position - guildCamera.forward * 50f;
        cameraTo.localEulerAngles = guildCamera.localEulerAngles + new Vector3(0f, 15f, 0f);
    }

    public void ListenInput()
    {
        // Ignores input while the last UI hit is on the NGUI layer, so UI clicks don't turn the
        // camera.
        if (UICamera.lastHit.collider != null && UICamera.lastHit.collider.gameObject.layer == Layer.NGUILayer)
        {
            return;
        }

        // A press clears the selection, resyncs the target to the current rotation and clears
        // onFinished. This cancels a pending EnterBuilding from an earlier click.
        if (Input.GetMouseButtonDown(0))
        {
            SelectBuilding(null);
            touchPos = Input.mousePosition;
            targetEulerAngle = rotateControl.rotation.eulerAngles;
            realDuration = duration;

            if (tweenControl != null)
            {
                tweenControl.onFinished.Clear();
            }
        }
        else if (Input.GetMouseButton(0) || Input.GetMouseButtonUp(0))
        {
            delta = Input.mousePosition.x - touchPos.x;
            touchPos = Input.mousePosition;
        }
        else
        {
            // With no button held, delta springs toward zero, giving the rotation inertia.
            delta = NGUIMath.SpringLerp(delta, 0f, strength, Time.deltaTime);
        }
        // Moves below 10 px are ignored. Example: delta 30 with percent 0.1 lowers yaw by 3°, then
        // a hard clamp keeps it within 40–320°.
        if (Mathf.Abs(delta) > 10f)
        {
            targetEulerAngle.y -= delta * percent;
            targetEulerAngle.y = Mathf.Clamp(targetEulerAngle.y, 40f, 320f);
        }

        // Passing through a Quaternion normalizes the angles to 0–360. Yaw outside
        // minEuler–maxEuler then eases back each frame; for example, 60° drifts toward 90°.
        Quaternion start = Quaternion.Euler(targetEulerAngle);
        targetEulerAngle = start.eulerAngles;
        if (targetEulerAngle.y < minEuler)
        {
            targetEulerAngle.y = NGUIMath.SpringLerp(targetEulerAngle.y, minEuler, strength, Time.deltaTime);
        }
        else if (targetEulerAngle.y > maxEuler)
        {
            targetEulerAngle.y = NGUIMath.SpringLerp(targetEulerAngle.y, maxEuler, strength, Time.deltaTime);
        }
        // A tween starts only when the rig differs from the pre-spring target.
        if (rotateControl.rotation != start)
        {
            tweenControl = TweenEuler.Begin(rotateControl.gameObject, realDuration, targetEulerAngle);
        }
    }

    public void ClickBuilding(GuildBuilding _building)
    {
        SelectBuilding(_building);

        Vector3 dest = _building.transform.position;
        // LookRotation toward the building gives the yaw; only its y is copied, so pitch is
        // unchanged.
        Quaternion targetRot = Quaternion.LookRotation(dest - rotateControl.position, dest + rotateControl.up);

        targetEulerAngle.y = targetRot.eulerAngles.y;
        realDuration = 0.1f;
        tweenControl = TweenEuler.Begin(rotateControl.gameObject, realDuration, targetEulerAngle);
        // The callback is added as one-shot, so the building opens once after the 0.1 s turn.
        EventDelegate.Add(tweenControl.onFinished, new EventDelegate.Callback(EnterBuilding), true);
    }

    public void CameraTween(bool _forward)
    {
    }

    /// <summary>
    /// Removes the outline from the old selection and adds it to the new one; null clears the
    /// selection.
    /// </summary>
    private void SelectBuilding(GuildBuilding _building)
    {
        previous = current;
        if (previous != null) previous.Outline(false);

        current = _building;
        if (current != null) current.Outline(true);
    }

    private void EnterBuilding()
    {
        // Chooses the action by the building GameObject's name, BD_00 to BD_06; any other name
        // does nothing.
        switch (current.name)
        {
            case "BD_00":
                CameraTween(true);
                EnterGuilddungeon();
                break;
            case "BD_01":
                CameraTween(true);
                EnterPVESchool();
                break;
            case "BD_02":
                CameraTween(false);
                EnterGuildWar();
                break;
            case "BD_03":
                CameraTween(true);
                EnterGiftHouse();
                break;
            case "BD_04":
                CameraTween(true);
                EnterGuildCity();
                break;
            case "BD_05":
                CameraTween(false);
                EnterGuildShop();
                break;
            case "BD_06":
                CameraTween(true);
                EnterPVPSchool();
                break;
        }
    }
}
