/*
 * Draws a network debug panel while the static isOpen flag is set, keeping each setting in
 * LocalSave so it survives restarts. Each property reads or writes its LocalSave key on every
 * access, so the widgets always show the stored value and each edit is written back at once. The
 * two warning toggles also copy their value into Print_Rev and Print_Send, which start from the
 * same keys. The right column edits Config.Center_IP and Center_PORT and drives Launch.MJSession
 * login and logout. The left column edits the forced server values and passes the forced IP and
 * port to LoginMgr.
 */
using UnityEngine;

public class DebugNet : MonoBehaviour {

    /// <summary>
    /// Set from outside this class to show the panel; the Close button clears it, and after that
    /// OnGUI draws nothing.
    /// </summary>
    public static bool isOpen = false;
    /// <summary>
    /// Cached copy of the stored flag, read once when the type is initialised. Afterwards only the
    /// Warning_Recv setter updates it, so a direct LocalSave write elsewhere does not reach it.
    /// </summary>
    public static bool Print_Rev = LocalSave.GetBool("Warning_Recv");
    public static bool Print_Send = LocalSave.GetBool("Warning_Send");
    /// <summary>
    /// The getter reads LocalSave rather than the cached field. The setter writes the key first and
    /// then the cache, so the two match after any assignment.
    /// </summary>
    public static bool Warning_Recv
    {
        get
        {
            return LocalSave.GetBool("Warning_Recv");
        }
        set
        {
            LocalSave.SetBool("Warning_Recv", value);
            Print_Rev = value;
        }
    }
    public static bool Warning_Send
    {
        get
        {
            return LocalSave.GetBool("Warning_Send");
        }
        set
        {
            LocalSave.SetBool("Warning_Send", value);
            Print_Send = value;
        }
    }

    public static string Force_ServerIP
    {
        get
        {
            return LocalSave.GetString("Force_ServerIP");
        }
        set
        {
            LocalSave.SetString("Force_ServerIP", value);
        }
    }

    public static string Force_ServerPort
    {
        get
        {
            return LocalSave.GetString("Force_ServerPort");
        }
        set
        {
            LocalSave.SetString("Force_ServerPort", value);
        }
    }

    public static string Force_UserName
    {
        get
        {
            return LocalSave.GetString("Force_UserName");
        }
        set
        {
            LocalSave.SetString("Force_UserName", value);
        }
    }

    public static string Force_Pid
    {
        get
        {
            return LocalSave.GetString("Force_Pid");
        }
        set
        {
            LocalSave.SetString("Force_Pid", value);
        }
    }

    /// <summary>
    /// Stored as an int, unlike the string-valued Force_ settings; Show_Open edits it by parsing
    /// text.
    /// </summary>
    public static int Server_Pid
    {
        get
        {
            return LocalSave.GetInt("Server_Pid");
        }
        set
        {
            LocalSave.SetInt("Server_Pid", value);
        }
    }

    public static string Force_LoginPsw
    {
        get
        {
            return LocalSave.GetString("Force_LoginPsw");
        }
        set
        {
            LocalSave.SetString("Force_LoginPsw", value);
        }
    }

    public void OnGUI() {
        if (!isOpen) {
            return;
        }
        Show_Open();
    }

    void Show_Open() {
        int posX = Screen.width - 150;
        int posY = 10;
        int width = 100;
        // Row height scales against a 640-pixel reference height. On a 1280-high screen it is
        // 40*1280/640 = 80; integer division truncates, so 40*1000/640 gives 62.
        int height = 40 * Screen.height / 640;
        if (GUI.Button(new Rect(posX, posY, width, height), "Close")) {
            isOpen = false;
        }
        posY += height;

        // A second advance leaves one empty row below Close.
        posY += height;
        // Assigning on every call runs the setter each time, so LocalSave is written and Print_Rev
        // refreshed even when the toggle did not change.
        Warning_Recv = GUI.Toggle(new Rect(posX, posY, width, height), Warning_Recv, "Warning_Recv");
        posY += height;
        Warning_Send = GUI.Toggle(new Rect(posX, posY, width, height), Warning_Send, "Warning_Send");
        posY += height;
        if (GUI.Button(new Rect(posX, posY, width, height), "SendSign")) {
            Singleton<ClientVersionMgr>.Instance.SendDynamicKey();
        }
        posY += height;
        if (GUI.Button(new Rect(posX, posY, width, height), "SendSign")) {
            Singleton<ClientVersionMgr>.Instance.SendDynamicKey();
        }
        posY += height;
        if (GUI.Button(new Rect(posX, posY, width, height), "SendSign")) {
            Singleton<ClientVersionMgr>.Instance.SendDynamicKey();
        }
        posY += height;
        if (GUI.Button(new Rect(posX, posY, width, height), "ClearCacheUser")) {
            Singleton<Account_MJ>.Instance.ClearRecord();
        }
        posY += height;
        if (GUI.Button(new Rect(posX, posY, width, height), "RestIpPort")) {
            // Loads the Config_Dev asset from Resources, copies its dev server IP into the live
            // Center_IP and resets the port to 8000.
            Config _config = Resources.Load("Config/Config_Dev") as Config;
            Config.Center_IP = _config.dev_serverIP;
            Config.Center_PORT = "8000";
        }
        posY += height;
        GUI.Label(new Rect(posX, posY, width, height), "IP:   ");
        // TextField returns the edited text, so assigning it back on each call is what makes an
        // edit stick; these values are not stored in LocalSave.
        Config.Center_IP = GUI.TextField(new Rect(posX + 40, posY, width, height), Config.Center_IP);
        posY += height;
        GUI.Label(new Rect(posX - 30, posY, width, height), "MJ PORT: ");
        Config.Center_PORT = GUI.TextField(new Rect(posX + 40, posY, width, height), Config.Center_PORT);
        posY += height;
        if (GUI.Button(new Rect(posX, posY, width, height), "DissConnect")) {
            Launch.MJSession.Logout();
        }
        posY += height;
        if (GUI.Button(new Rect(posX, posY, width, height), "Connect")) {
            Launch.MJSession.Login(Config.Center_IP, Config.Center_PORT);
        }

        // The second column starts 200 pixels further left, with the row cursor reset to the top,
        // so the two columns sit side by side.
        posX = Screen.width - 350;
        posY = 10;
        width = 100;
        height = 40 * Screen.height / 640;
        posY += height;

        GUI.Label(new Rect(posX, posY, width * 2, height), "Force_ServerIP:");
        posY += height;
        Force_ServerIP = GUI.TextField(new Rect(posX + 40, posY, width * 2, height), Force_ServerIP);
        posY += height;
        GUI.Label(new Rect(posX - 30, posY, width, height), "Force_ServerPort:");
        posY += height;
        Force_ServerPort = GUI.TextField(new Rect(posX + 40, posY, width * 2, height), Force_ServerPort);
        posY += height;
        GUI.Label(new Rect(posX - 30, posY, width, height), "Server_Pid:");
        posY += height;
        int serverPid;
        // The field shows the stored int, and Server_Pid is overwritten only when the edited text
        // parses. An empty or non-numeric edit is discarded, and the field shows the stored number
        // again on the next call.
        if (int.TryParse(GUI.TextField(new Rect(posX + 40, posY, width * 2, height), Server_Pid.ToString()), out serverPid)) {
            Server_Pid = serverPid;
        }
        posY += height;
        GUI.Label(new Rect(posX - 30, posY, width, height), "Force_LoginPsw:");
        posY += height;
        Force_LoginPsw = GUI.TextField(new Rect(posX + 40, posY, width * 2, height), Force_LoginPsw);

        posY += height;
        if (GUI.Button(new Rect(posX, posY, width, height), "Force_Login")) {
            // Only the forced IP and port are passed; the forced name, Pid and password are stored
            // but not used in this call.
            Singleton<LoginMgr>.Instance.DebugLoginSever(Force_ServerIP, Force_ServerPort);
        }
    }
}
