/*
 * Describes display models: name, icon, preview sizes, effects, background and sound names, keyed
 * by ID. GetModel reads the static table, and GetIconID supplies a default icon.
 */
using System.Collections.Generic;
using UnityEngine;

public class RefModel : RefBase
{
    public int ID;
    public string Name;
    public string IconID;
    public bool NeedRunDust;
    public float ModelPreviewSize;
    public float MainPreviewSize;
    public string FrontEffect;
    public string BehindEffect;
    public string ModelBackGround;
    public string AttackSound;
    public string CritSound;
    public string SkillSound;
    public string VictorySound;
    public static Dictionary<int, RefModel> model = new Dictionary<int, RefModel>();
    
    public override string GetFirstKeyName() { return "ID"; }

    public override void LoadByLine(Dictionary<string, string> _value, int _line)
    {
        base.LoadByLine(_value, _line);
        ID = GetInt("ID");
        Name = GetString("Name");
        IconID = GetString("IconID");
        NeedRunDust = GetBool("NeedRunDust");
        ModelPreviewSize = GetFloat("ModelPreviewSize");
        MainPreviewSize = GetFloat("MainPreviewSize");
        FrontEffect = GetString("FrontEffect");
        BehindEffect = GetString("BehindEffect");
        ModelBackGround = GetString("ModelBackGround");
        AttackSound = GetString("AttackSound");
        CritSound = GetString("CritSound");
        SkillSound = GetString("SkillSound");
        VictorySound = GetString("VictorySound");
    }

    /// <summary>
    /// Logs an error and returns null when the ID is unknown.
    /// </summary>
    public static RefModel GetModel(int _id)
    {
        RefModel action = null;
        if (!model.TryGetValue(_id, out action))
        {
            Debug.LogError("refmodel doesn't exist the key : " + _id);
        }
        return action is RefModel ? action : null;
    }

    public string GetIconID()
    {
        // A null or empty IconID falls back to the fixed name Unknowplayer, so callers always get
        // a non-empty name.
        return string.IsNullOrEmpty(IconID) ? "Unknowplayer" : IconID;
    }
}
