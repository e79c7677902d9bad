/*
 * Base for a table entry wrapping a GameObject; subclasses fill it from a V by overriding Init.
 */
using UnityEngine;

public class TableTemplateItem<V>
{
	protected GameObject parentGO;

	public TableTemplateItem(GameObject _parent)
	{
		this.parentGO = _parent;
	}

	public virtual void Init(V _value)
	{
	}

	public void SetActive(bool _value)
	{
		parentGO.SetActive(_value);
	}
}
