/*
 * Copies one server entry from the ServerInfo protobuf data into display fields, building the
 * shown number from a localized template and the server id.
 */
using System;

public class SeverInfo
{
    public int id;
    public string number;
    public string name;
    public string ip;
    public string port;
    public ServerLoadState load;
    public ServerStatus status;
    public DateTime openTime;

    public SeverInfo()
    {

    }

    /// <summary>
    /// ip takes the server's domain name, and port is stored as text.
    /// </summary>
    public void SetData(core.ServerInfo.data _data)
    {
        number = string.Format(GameMessage.GetLang("SERVER_NAME"), _data.id);
        id = _data.id;
        name = _data.name;
        ip = _data.domainName;
        port = _data.port.ToString();
        status = (ServerStatus)_data.status;
        // Shut-down servers always show no load (maintenance), whatever the server reports.
        if (status == ServerStatus.ShutDown)
        {
            load = ServerLoadState.None;
        }
        else
        {
            load = (ServerLoadState)_data.load;
        }
        // opentime is multiplied by 1000 in 64-bit arithmetic before TimeUtil.FromUTC converts it.
        openTime = TimeUtil.FromUTC(_data.opentime * 1000L);
    }
}
