/*
 * Holds one battle record: the attacker and defender names, a win flag, and their DamageInfo
 * dictionaries keyed by int, kept as the same references that were passed in.
 */
using System.Collections.Generic;

public class DamageRecordInfo
{
    public string attackName;
    public string defenseName;
    public Dictionary<int, DamageInfo> atkDamageList;
    public Dictionary<int, DamageInfo> defDamageList;
    public bool isWin;

    public DamageRecordInfo(string _attackName, string _defenseName, Dictionary<int, DamageInfo> _atkDamageList, Dictionary<int, DamageInfo> _defDamageList, bool _isWin)
    {
        attackName = _attackName;
        defenseName = _defenseName;
        atkDamageList = _atkDamageList;
        defDamageList = _defDamageList;
        isWin = _isWin;
    }
}
