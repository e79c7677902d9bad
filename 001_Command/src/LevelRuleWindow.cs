/*
 * Rule-info window with no controls of its own that closes when return is clicked while open.
 */
using UnityEngine;

public class LevelRuleWindow : BaseWindowWrapper<LevelRuleWindow>
{


	protected override void OnPreOpen()
	{
		base.OnPreOpen();
		EventDelegate.Add(Launch.OnClickReturn, DoClose);
	}

	protected override void OnPreClose()
	{
		base.OnPreClose();
		EventDelegate.Remove(Launch.OnClickReturn, DoClose);
	}
}
