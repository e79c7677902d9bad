/*
 * Resolves the bar's background sprite and its named child label, text, icon and add button in
 * Awake, overwriting any references set in the inspector.
 */
using UnityEngine;

public class UIResourceBar : MonoBehaviour
{
	public UILabelEx label;
	public UISprite icon;
	public UILabelEx text;
	public UISprite backGround;
	public UIButton add;

	void Awake()
	{
		backGround = GetComponent<UISprite>();
		label = gameObject.GetChildControl<UILabelEx>("Lbl_Tag");
		text = gameObject.GetChildControl<UILabelEx>("Lbl_Text");
		icon = gameObject.GetChildControl<UISprite>("Spt_Icon");
		add = gameObject.GetChildControl<UIButton>("Btn_Add");
	}
}
