/*
 * Holds the display and audio settings of one model row: icon, half-body texture, preview sizes,
 * front and behind effects, background and sound names. GetModel fetches a row by ID from the
 * shared table. GetIconID supplies a fallback icon name so callers get a non-empty string.
 */
using System.Collections.Generic;
using UnityEngine;

public class RefModel : RefBase
{
    public int ID;
    public string Name;
    public string IconID;
    public string HalfTexture;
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

    public override string GetFirstKeyName() { return "ID"; }

    public override void LoadByLine(Dictionary<string, string> _value, int _line)
    {
        base.LoadByLine(_value, _line);
        
        this.ID = this.GetInt("ID");
        this.Name = this.GetString("Name");
        this.IconID = this.GetString("IconID");
        this.HalfTexture = this.GetString("HalfTexture");
        this.NeedRunDust = this.GetBool("NeedRunDust");
        this.ModelPreviewSize = this.GetFloat("ModelPreviewSize");
        this.MainPreviewSize = this.GetFloat("MainPreviewSize");
        this.FrontEffect = this.GetString("FrontEffect");
        this.BehindEffect = this.GetString("BehindEffect");
        this.ModelBackGround = this.GetString("ModelBackGround");
        this.AttackSound = this.GetString("AttackSound");
        this.CritSound = this.GetString("CritSound");
        this.SkillSound = this.GetString("SkillSound");
        this.VictorySound = this.GetString("VictorySound");
    }

    public static RefModel GetModel(int _id)
    {
        RefModel refModel = null;
       
        // TryGetValue leaves refModel null on a miss, so the method logs and returns null instead
        // of throwing.
        if (!RefDataMgr.Instance.model.TryGetValue(_id, out refModel))
        {
            Debug.LogError("refmodel doesn't exist the key : " + _id);
        }

        return refModel;
    }

    /// <summary>
    /// A null or empty IconID falls back to "Unknowplayer"; any other value is returned unchanged.
    /// </summary>
    public string GetIconID()
    {
        return string.IsNullOrEmpty(this.IconID) ? "Unknowplayer" : this.IconID;
    }

}
