/*
 * Keeps a table of server game constants keyed by DBConstGameType, plus the version they came
 * with. Init must run first so that full-list replies and single-value change messages reach it;
 * both paths store the version and write values through AddOrUpdate, and Clear removes the
 * handlers. Send_QueryDBConst requests the list with the last version held, which is 0 before any
 * reply.
 */
using System.Collections.Generic;
using System;
using RenreVio;
using c2g;
public class ServerConstMgr : Singleton<ServerConstMgr>
{
    public int version;
    public Dictionary<DBConstGameType, string> constList = new Dictionary<DBConstGameType, string>();

    // Use this for initialization
    public void Init()
    {
        Singleton<ProtolHandler>.Instance.RegisterHandler(17, 1, OnQueryDBConstGame, true);
        Singleton<ProtolHandler>.Instance.RegisterHandler(17, 2, DBConstGameValueChg, true);
    }

    public void Clear()
    {
        Singleton<ProtolHandler>.Instance.UnregisterHandler(17, 1, OnQueryDBConstGame);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(17, 2, DBConstGameValueChg);
    }

    private void OnQueryDBConstGame(NetworkPacket _msg)
    {
        c2g.S_QueryDBConstGame.data data = _msg.GetPacketData<c2g.S_QueryDBConstGame.data>();
        version = data.version;
        // A full list replaces all entries; position 0 is stored under index 1, position 1 under
        // index 2, and so on.
        constList.Clear();
        for (int i = 0; i < data.values.Count; i++)
        {
            AddOrUpdate(i + 1, data.values[i]);
        }
    }

    private void DBConstGameValueChg(NetworkPacket _msg)
    {
        c2g.S_DBConstGameValueChg.data data = _msg.GetPacketData<c2g.S_DBConstGameValueChg.data>();
        version = data.version;
        AddOrUpdate(data.index, data.value);
    }

    private void AddOrUpdate(int index, string value)
    {
        // The index is parsed as a numeric string, so 3 becomes enum value 3 whether or not a
        // member is named for it.
        DBConstGameType type = (DBConstGameType)(int)Enum.Parse(typeof(DBConstGameType), index.ToString());
        if (constList.ContainsKey(type))
        {
            constList[type] = value;
        }
        else
        {
            constList.Add(type, value);
        }
    }

    public string GetValue(DBConstGameType type)
    {
        if (constList.ContainsKey(type))
        {
            return constList[type];
        }
        // An unknown key yields an empty string rather than null.
        return string.Empty;
    }

    public void Send_QueryDBConst()
    {
        Launch.session.Send(make_C1101_QueryDBConstGame.Make(version));
    }
}
