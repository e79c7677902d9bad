/*
 * A label that sets text, size and color together, pinned at depth -1 and resizing freely to fit.
 */
using UnityEngine;

// 战斗中的飘数字，就是怪物被打到时会显示得字
public class UIBloodLabel : UILabel
{
	//设置属性
	public void SetText(string _text, int _fontSize, Color _color)
	{
		text = _text;
		fontSize = _fontSize;
		color = _color;
		depth = -1;
		overflowMethod = Overflow.ResizeFreely;
	}
}
