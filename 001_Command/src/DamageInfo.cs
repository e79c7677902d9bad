/*
 * Holds one attacker's card and identifiers with a damage total that AddValue accumulates.
 */
using UnityEngine;

public class DamageInfo
{
    public CardInfo cardInfo;
    public int resultValue;
    public int attackerSid;

    public int cardId;

    public DamageInfo()
    {

    }

    public void AddValue(int _value)
    {
        resultValue += _value;
    }
}
