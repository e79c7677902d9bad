/*
 * Stores one row per unlockable feature, holding its unlock level, name, icon and a NeedFunction
 * flag, in a static dictionary keyed by UnlockType. GetUnlockData looks up a type, logs an error
 * when it is absent, and returns null in that case.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class RefUnlockFunction : RefBase
{
    public static Dictionary<UnlockType, RefUnlockFunction> unlockFunction = new Dictionary<UnlockType, RefUnlockFunction>();

    public UnlockType UnlockType;
    public int UnlockLevel;
    public string UnlockName;
    public string UnlockIcon;
    public bool NeedFunction;

    public override string GetFirstKeyName()
    {
        return "UnlockType";
    }

    public override void LoadByLine(Dictionary<string, string> _value, int _line)
    {
        base.LoadByLine(_value, _line);

        this.UnlockType = (UnlockType)this.GetEnum("UnlockType", typeof(UnlockType));
        this.UnlockLevel = this.GetInt("UnlockLevel");
        this.UnlockName = this.GetString("UnlockName");
        this.UnlockIcon = this.GetString("UnlockIcon");
        this.NeedFunction = this.GetBool("NeedFunction");
    }

    public static RefUnlockFunction GetUnlockData(UnlockType _type)
    {
        RefUnlockFunction unlockData = null;
        // TryGetValue leaves unlockData null on a miss, so the error is logged and callers receive
        // null.
        if (!unlockFunction.TryGetValue(_type, out unlockData))
        {
            Debug.LogError("解锁数据没有配置:" + _type.ToString());
        }
        return unlockData;  
    }
}
