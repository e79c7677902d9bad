/*
 * Debug switches are authored as ScriptableObject assets under Resources/Config, loaded once per
 * name and cached, then copied by ApplyConfig into the static flags of the Debug* classes. Copying
 * into DebugAsset persists the values through LocalSave, because its properties read and write
 * there.
 */
using UnityEngine;
using System.Collections.Generic;

public class CDebug : ScriptableObject
{

	public bool refdata_local;
	public bool uiprb_local					;
	public bool mobprb_local				;
	public bool use_instalasset				;
	public bool use_downloadasset			;
	public bool use_whiteList				;
	public bool lanchstop					;
	public bool unloadsceneab				;
	public bool toggleguide					;

	public bool useLocalResource			;

	public bool render_debug				;
	public bool render_warning				;
	public bool render_error				;

	public bool warning_recv				;
	public bool warning_send				;

	public bool force_highhardware			;
	public bool force_lowhardware			;

	public bool stopeffect					;
	public bool stopanima					;

	public bool showskillrange				;

	public bool adjustbywidth				;
	public bool forceres_16_9				;
	public bool forceres_3_2				;

	public bool closeunloadres				;
	public bool realtimegc					;

	public bool closepreview				;
	
	/// <summary>
	/// Cache keyed by asset name; a failed load is stored as null too, so later calls for that name
	/// return null without retrying Resources.Load.
	/// </summary>
	private static Dictionary<string, CDebug> configs = new Dictionary<string, CDebug>();

	public static CDebug GetConfig(string name)
	{
		CDebug c = null;
		if(!configs.TryGetValue(name, out c))
		{
			c = Resources.Load("Config/" + name) as CDebug;
			configs.Add(name, c);
		}
		return c;
	}

	/// <summary>
	/// Only an empty string is replaced by the default asset name; a missing asset leaves c null,
	/// and the first field read below throws a NullReferenceException.
	/// </summary>
	public static void ApplyConfig(string name = "")
    {
		if(string.Empty == name)
		{
			name = "CQuality_Default";
		}

		var c = GetConfig(name);
		// Each assignment overwrites its target whatever its current value, so applying a config
		// resets any flag toggled at runtime in the debug panels.
		DebugAsset.RefData_Local		= c.refdata_local				;
		DebugAsset.UIPrb_Local			= c.uiprb_local					;
		DebugAsset.MobPrb_Local			= c.mobprb_local				;
		DebugAsset.Use_InstalAsset		= c.use_instalasset				;
		DebugAsset.Use_DownloadAsset	= c.use_downloadasset			;
		DebugAsset.Use_WhiteList		= c.use_whiteList				;
		DebugAsset.LaunchStop			= c.lanchstop					;
		DebugAsset.UnloadSceneAB		= c.unloadsceneab				;
		DebugAsset.UseLocalResource		= c.useLocalResource			;

		DebugGuide.IgnoreGuide			= c.toggleguide					;

		DebugLog.Render_Debug			= c.render_debug				;
		DebugLog.Render_Warning			= c.render_warning				;
		DebugLog.Render_Error			= c.render_error				;

		DebugNet.Warning_Recv			= c.warning_recv				;
		DebugNet.Warning_Send			= c.warning_send				;

		DebugQuality.Force_HighHardware	= c.force_highhardware			;
		DebugQuality.Force_LowHardware	= c.force_lowhardware			;

		DebugLog.Render_Debug			= c.render_debug				;
		DebugLog.Render_Warning			= c.render_warning				;
		DebugLog.Render_Error			= c.render_error				;

		DebugScene.StopEffect			= c.stopeffect					;
		DebugScene.StopAnima			= c.stopanima					;

		DebugScene.ShowSkillRange		= c.showskillrange				;

		DebugWindow.AdjustByWidth		= c.adjustbywidth				;
		DebugWindow.ForceRes_16_9		= c.forceres_16_9				;
		DebugWindow.ForceRes_3_2		= c.forceres_3_2				;

		DebugWindow.CloseUnloadRes		= c.closeunloadres				;
		DebugWindow.RealTimeGC			= c.realtimegc					;

		DebugWindow.ClosePreview		= c.closepreview				;
	}
}
