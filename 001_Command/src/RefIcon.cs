/*
 * Maps an icon ID to an atlas name and a sprite name. The SetSprite overloads and SetSkillSprite
 * resolve a card ID, an icon ID or a skill ID to an icon ID, and then apply the atlas and sprite
 * name to an NGUI UISprite. AddSprite creates a new UISprite under a parent, sets its icon and
 * sizes it.
 */
using System.Collections.Generic;
using UnityEngine;

//图标资源

public class RefIcon : RefBase
{
    //图片表述名字（ID）
    public string ID;

	//图集名字
    public string AtlasName;
	
	//图片名字
    public string SpriteName;

    public override string GetFirstKeyName()
    {
        return "ID";
    }

    public override void LoadByLine(Dictionary<string, string> _value, int _line)
    {
        base.LoadByLine(_value, _line);
        ID = GetString("ID");
        AtlasName = GetString("AtlasName");
        SpriteName = GetString("SpriteName");
    }

    /// <summary>
    /// 通过卡牌ID获取其头像并显示在Sprite上.
	/// 这里默认一定会正确返回Sprite,如果获取不到则使用空字符串设置.
    /// </summary>
    public static void SetSprite(UISprite _sprite, int _cardId)
    {
		// The chain runs card, then model, then icon ID. An unknown card becomes an empty ID,
		// which clears the sprite.
		RefCard refCard = RefCard.GetCardData(_cardId);
        SetSprite(_sprite, refCard != null ? RefModel.GetModel(refCard.ModelID).GetIconID() : string.Empty);
    }

    /// <summary>
    /// 通过图标ID设置Sprite的图集和图片
    /// </summary>
    public static void SetSprite(UISprite _sprite, string _id)
    {
        // A null sprite is ignored silently.
        if (_sprite == null)
        {
            return;
        }
		
		RefIcon data = null;
		// _id must not be null, because Dictionary.TryGetValue throws ArgumentNullException for a
		// null key.
		if (Singleton<RefDataMgr>.Instance.icon.TryGetValue(_id, out data))
		{
			string atlasName = data.AtlasName;
			string spriteName = data.SpriteName;
			UIAtlas atlas = Singleton<AtlasMgr>.Instance.GetAtlas(atlasName, _id);
			// The named atlas is used only if it contains the sprite. Otherwise every atlas is
			// searched by sprite name, and whatever that search returns, possibly null, is
			// assigned.
			if (atlas != null && atlas.GetSprite(spriteName) != null)
			{
				_sprite.atlas = atlas;
		        _sprite.spriteName = spriteName;
			}
            else
            {
				UnityEngine.Debug.LogError(string.Format("从{0}图集中找不到{1}, 将遍历所有图集搜索该图片.",atlasName,_id));
				atlas = Singleton<AtlasMgr>.Instance.GetAtlasFromSpriteName(spriteName);
				_sprite.atlas = atlas;
		        _sprite.spriteName = spriteName;
            }
		}
		else
        {
            // An empty ID means the caller wants the sprite cleared, so only a non-empty unknown
            // ID warns. Both cases clear the atlas and sprite name.
            if (_id.Length > 0)
            {
                UnityEngine.Debug.LogWarning("不存在的icon ： " + _id);
            }
			
			_sprite.atlas = null;
	        _sprite.spriteName = string.Empty;
        }
    }



    /// <summary>
    /// 通过技能ID获取其图标并显示在Sprite上
    /// </summary>
    public static void SetSkillSprite(UISprite _sprite, int _skillID)
    {
		// Skill 0 clears the sprite. An unknown nonzero skill leaves the sprite unchanged.
		if (_skillID == 0)
		{
			SetSprite(_sprite,string.Empty);
			return;
		}
        RefSkillInfo skillInfo = RefSkillInfo.GetRefSkillInfo(_skillID);
		if (skillInfo != null)
		{
            SetSprite(_sprite, skillInfo.IconId );	
		}
    }

    /// <summary>
    /// 添加UISprite节点
    /// </summary>
    public static UISprite AddSprite(GameObject _parent, string _icon,int _width,int _height)
    {
        // The widget is created under _parent first, so SetSprite always gets a non-null sprite
        // before the size is applied.
        UISprite temp = NGUITools.AddWidget<UISprite>(_parent);
        SetSprite(temp, _icon);
        temp.SetDimensions(_width, _height);
        return temp;
    }
}
