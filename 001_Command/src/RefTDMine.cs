/*
 * Holds one row of the mine resource table, keyed by ID. GetRef looks a row up in the tdMines
 * dictionary of RefDataMgr.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
/// RefTDMine.cs
///Interface section
///挖矿资源表
public class RefTDMine : RefBase
{
    //矿ID
    public int ID;
    //矿种类ID（PrizeType）
    public MineType Type;
    //矿图标（等扩展）
    public string Icon;
    //矿子类ID
    public int UniformId;
    //产出数量
    public int OutputNumber;
    //矿产出时间
    public int Time;
    //开矿所需等级
    public int Level;
    //所在Gate
    public int Gate;

    public RefTDMine()
    {
    }

    public override string GetFirstKeyName()
    {
        return "ID";
    }

    public override void LoadByLine(Dictionary<string, string> _value, int _line)
    {
        base.LoadByLine(_value, _line);
        ID = GetInt("ID");

        // The Type column is read by GetEnum against MineType and then cast to it.
        Type = (MineType)GetEnum("Type", typeof (MineType));

        Icon = GetString("Icon");

        UniformId = GetInt("UniformId");

        OutputNumber = GetInt("OutputNumber");

        Time = GetInt("Time");

        Level = GetInt("Level");

        Gate = GetInt("Gate");
    }


    /// <summary>
    /// Returns null when the ID is missing. The error is logged only for positive IDs, so a lookup
    /// of 0 or a negative ID fails without a log.
    /// </summary>
    public static RefTDMine GetRef(int _id)
    {
        RefTDMine _mine = null;
        
        if (!Singleton<RefDataMgr>.Instance.tdMines.TryGetValue(_id,out _mine))
        {
        	if (_id > 0)
        	{
        		UnityEngine.Debug.LogError("TD里面没有这个矿ID, 你是在搞笑吗, RefTDMine表ID ： "+ _id);
        	}		
        }
        return _mine;
    }
}
