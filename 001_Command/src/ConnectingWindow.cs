/*
 * A window whose configuration sets fromLocal and turns off open/close recording and window
 * sorting.
 */
using UnityEngine;

public class ConnectingWindow : BaseWindowWrapper<ConnectingWindow>
{

	protected override void OnInitCfg()
	{
		base.OnInitCfg();

		fromLocal = true;
		recordClose = false;
		recordOpen = false;
		sortWindow = false;//窗口多时穿插会闪，所以用sortWindow来强制设置窗口的层级。
	}
}
