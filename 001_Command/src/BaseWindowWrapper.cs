/*
 * Gives each window type T a static accessor, found by its class name through WindowManager, plus
 * static Open and Close that forward to that window.
 */
using UnityEngine;

/// <summary>
/// UI管理: 窗口
/// </summary>
public class BaseWindowWrapper<T> : BaseWindow where T : BaseWindow
{
	private static T instance_;
	public static T instance
	{
		get
		{
			// Returns null when there is no manager; LoadResource runs on every access, not only
			// the first.
			if (null == WindowManager.Instance) return null;

			if (null == instance_)
				instance_ = WindowManager.Instance.GetWindow(typeof(T).Name) as T;

			instance_.LoadResource();
			return instance_;
		}
	}

	public static new void Open()
	{
		if (null == WindowManager.Instance) return;

		mgDebug.Assert(instance != null);
		instance.DoOpen();
	}

	public static new void Close()
	{
		if (null == WindowManager.Instance) return;

		mgDebug.Assert(instance != null);
		instance.DoClose();
	}
}
