/*
 * Keeps a player's Facebook binding state and the friend lists parsed from SDK strings, and splits
 * selected friend ids into batches of at most 150 for network requests. SetData resets the parsed
 * lists and both lookup dictionaries. SetFaceBookFriendInfo then SetFaceBookUnPlayerFriendInfo
 * fill the player and non-player lists and append both to the send and ask window lists.
 * RemoveHadDoneFriend then prunes entries already invited, sent to or asked. SetCount must run
 * before SendSession, because SendSession indexes the batches that SetCount builds.
 */
using UnityEngine;
using c2g;
using System.Collections.Generic;
using System.Text.RegularExpressions;

public class FaceBookFriendInfo
{
    public string name;
    public string iconUrl;
    public string id;
    public bool isPlayer;
}

public class FaceBookBindInfo
{
    public string facebookID;

    /// <summary>
    /// 获得的体力
    /// </summary>
    public int recvEnergy = 0;

    /// <summary>
    /// 已邀好友的列表
    /// </summary>
    public List<string> inviteFriendsList = new List<string>();

    /// <summary>
    /// 已赠送好友列表
    /// </summary>
    public List<string> sentFriendsList = new List<string>();

    /// <summary>
    /// 已索取的好友列表
    /// </summary>
    public List<string> askFriendsList = new List<string>();

    /// <summary>
    /// 拉取到的fb好友列表（玩家）
    /// </summary>
    public List<FaceBookFriendInfo> faceBookFriendInfoList = new List<FaceBookFriendInfo>();

    /// <summary>
    /// 拉取到的fb好友列表（非玩家）
    /// </summary>
    public List<FaceBookFriendInfo> faceBookUnPlayerFriendInfoList = new List<FaceBookFriendInfo>();

    /// <summary>
    /// 邀请窗口列表
    /// </summary>
    public List<FaceBookFriendInfo> showWhenSendEnergyList = new List<FaceBookFriendInfo>();

    /// <summary>
    /// 领取窗口列表
    /// </summary>
    public List<FaceBookFriendInfo> showWhenAskEnergyList = new List<FaceBookFriendInfo>();


    /// <summary>
    ///保存玩家的头像URL
    /// </summary>
    public Dictionary<string, string> faceBookFriendIconURLDic = new Dictionary<string, string>();

    /// <summary>
    /// 保存玩家姓名
    /// </summary>
    public Dictionary<string, string> faceBookFriendNameDic = new Dictionary<string, string>();

    /// <summary>
    /// Copies the id and energy count, then clears every parsed list and both dictionaries so a new
    /// parse can Add ids without duplicate-key exceptions; the invite, sent and ask lists are left
    /// as they are.
    /// </summary>
    public void SetData(c2g.S_FacebookPlayerInfo.data data)
    {

        facebookID = data.fbId;
        recvEnergy = data.recvEnergy;


        faceBookFriendInfoList.Clear();
        faceBookFriendIconURLDic.Clear();
        faceBookFriendNameDic.Clear();
        faceBookUnPlayerFriendInfoList.Clear();
        showWhenSendEnergyList.Clear();
        showWhenAskEnergyList.Clear();

        // The SDK config request is skipped while isFacebookBindAndUnLogin is set.
        if (!Singleton <PlayerInforMgr>.Instance.isFacebookBindAndUnLogin)
        {
            Singleton<ThirdPlatformMgr>.Instance.getSDKConfig("15_8");
        }
    }

    /// <summary>
    /// Each done-list is applied once and then set to null, so a later call skips it. Invites prune
    /// only the non-player list, while sends and asks prune the two window lists.
    /// </summary>
    public void RemoveHadDoneFriend()
    {
        if (inviteFriendsList != null)
        {
            RemoveHadAskFriends(faceBookUnPlayerFriendInfoList, inviteFriendsList);
            inviteFriendsList = null;
        }
        if (sentFriendsList != null)
        {
            RemoveHadAskFriends(showWhenSendEnergyList, sentFriendsList);
            sentFriendsList = null;
        }
        if (askFriendsList != null)
        {
            RemoveHadAskFriends(showWhenAskEnergyList, askFriendsList);
            askFriendsList = null;
        }
    }

    public void SetFaceBookFriendInfo(string _info)
    {
        string[] strArray;
        if (Singleton<VersionMgr>.Instance.faceBookAnalysisAtFour)
        {
            strArray = Regex.Split(_info, "@friend@", RegexOptions.IgnoreCase);
        }
        else
        {
            // Example: [{"id":"1",...},{"id":"2",...}] becomes two chunks at the "}," boundary,
            // and the loop below removes the leftover brackets and braces.
            _info = _info.Replace("},", "*");
            strArray = _info.Split('*');
        }
        for (int i = 0; i < strArray.Length; i++)
        {
            strArray[i] = strArray[i].Replace("]", string.Empty);
            strArray[i] = strArray[i].Replace("[", string.Empty);
            strArray[i] = strArray[i].Replace("}", string.Empty);
            strArray[i] = strArray[i].Replace("{", string.Empty);

            if (strArray[i].Trim().Length == 0)
            {
                continue;
            }
            FaceBookFriendInfo info = GetfaceBookFromString(strArray[i],true);
            faceBookFriendInfoList.Add(info);
            faceBookFriendIconURLDic.Add(info.id, info.iconUrl);
            faceBookFriendNameDic.Add(info.id, info.name);
        }
        // Player friends go into both window lists first, and the non-player parse appends after
        // them.
        showWhenSendEnergyList.AddRange(faceBookFriendInfoList);
        showWhenAskEnergyList.AddRange(faceBookFriendInfoList);
        Singleton<ThirdPlatformMgr>.Instance.getSDKConfig("15_9");
    }

    /// <summary>
    /// Parses like SetFaceBookFriendInfo, but entries keep isPlayer false and go into the
    /// non-player list. Ids share the same dictionaries, so an id that appears in both inputs
    /// throws on Add.
    /// </summary>
    public void SetFaceBookUnPlayerFriendInfo(string _info)
    {
        string[] strArray;
        if (Singleton<VersionMgr>.Instance.faceBookAnalysisAtFour)
        {
            strArray = Regex.Split(_info, "@friend@", RegexOptions.IgnoreCase);
        }
        else
        {
            _info = _info.Replace("},", "*");
            strArray = _info.Split('*');
        }
        for (int i = 0; i < strArray.Length; i++)
        {
            strArray[i] = strArray[i].Replace("]", string.Empty);
            strArray[i] = strArray[i].Replace("[", string.Empty);
            strArray[i] = strArray[i].Replace("}", string.Empty);
            strArray[i] = strArray[i].Replace("{", string.Empty);


            if (strArray[i].Trim().Length == 0)
            {
                continue;
            }
            FaceBookFriendInfo temp = GetfaceBookFromString(strArray[i],false);
            faceBookUnPlayerFriendInfoList.Add(temp);
            faceBookFriendIconURLDic.Add(temp.id, temp.iconUrl);
            faceBookFriendNameDic.Add(temp.id, temp.name);
        }

        showWhenSendEnergyList.AddRange(faceBookUnPlayerFriendInfoList);
        showWhenAskEnergyList.AddRange(faceBookUnPlayerFriendInfoList);
    }


    /// <summary>
    /// Reads the "id", "name" and "url" keys; a missing key throws KeyNotFoundException.
    /// </summary>
    private FaceBookFriendInfo GetfaceBookFromString(string _info,bool isPlayer = false)
    {
        FaceBookFriendInfo temp = new FaceBookFriendInfo();
        Dictionary<string, string> _dic = StringToDic(_info);
        temp.id = _dic["id"];
        temp.name = _dic["name"];
        temp.iconUrl = _dic["url"];
        if (isPlayer)
        {
            temp.isPlayer = true;
        }
        return temp;
    }

    private Dictionary<string, string> StringToDic(string _info)
    {
        string[] strArray;
        if (Singleton<VersionMgr>.Instance.faceBookAnalysisAtFour)
        {
            strArray = Regex.Split(_info, "@player@", RegexOptions.IgnoreCase);
        }
        else
        {
            strArray = _info.Split(',');
        }
        Dictionary<string, string> _dic = new Dictionary<string, string>();
        for (int i = 0; i < strArray.Length; i++)
        {
            if (Singleton<VersionMgr>.Instance.faceBookAnalysisAtFour)
            {
                string[] array = Regex.Split(strArray[i], "@value@", RegexOptions.IgnoreCase);
                _dic.Add(array[0], array[1]);
            }
            else
            {
                string[] array = strArray[i].Split(':');
                for (int j = 0; j < array.Length; j++)
                {
                    array[j] = array[j].Replace("\"", string.Empty);
                    array[j] = array[j].Trim();
                }
                if (array[0].Equals("url"))
                {
                    _dic.Add(array[0], array[1] + ":" + array[2].Replace("\\", string.Empty));

                }
                else if (array.Length > 2)
                {
                    if (array[2].Equals("url"))
                    {
                        _dic.Add(array[2], array[3] + ":" + array[4].Replace("\\", string.Empty));
                    }
                }
                else
                {
                    _dic.Add(array[0], array[1]);
                }
            }
        }
        return _dic;
    }



    /// <summary>
    /// Matches done entries against non-player friends by name and against player friends by id,
    /// and removes matches from the given list in place.
    /// </summary>
    public void RemoveHadAskFriends(List<FaceBookFriendInfo> _faceBookFriendInfoList, List<string> _askFriendList)
    {
        for (int i = 0; i < _askFriendList.Count; i++)
        {
            for (int j = 0; j < _faceBookFriendInfoList.Count; j++)
            {
                if (!_faceBookFriendInfoList[j].isPlayer)
                {
                    if (_askFriendList[i] == _faceBookFriendInfoList[j].name)
                    {
                        _faceBookFriendInfoList.Remove(_faceBookFriendInfoList[j]);
                    }
                }
                else
                {
                    if (_askFriendList[i] == _faceBookFriendInfoList[j].id)
                    {
                        _faceBookFriendInfoList.Remove(_faceBookFriendInfoList[j]);
                    }
                }
            }
        }
    }

    /// <summary>
    /// sessionType records the request kind last sent, and sessionCount is the number of batches
    /// built by SetCount.
    /// </summary>
    public int sessionType;
    public int sessionCount;
    public List<List<string>> tempList;
    public int sessionTempCount;
    /// <summary>
    /// Batches the ids selected in ENShareFriendWindow into tempList.
    /// </summary>
    public void SetCount()
    {
        tempList = SpiteArrList(BaseWindowWrapper<ENShareFriendWindow>.instance.selectIdArr);
        sessionCount = tempList.Count;
    }

    /// <summary>
    /// An index of 1 sends an invite, 2 asks for energy and 3 sends energy, for batch sessionNo,
    /// which must be below sessionCount. Any other index sends nothing but still updates
    /// sessionType.
    /// </summary>
    public void SendSession(int index, int sessionNo = 0)
    {
        sessionType = index;
        switch (index)
        {
            case 1:

                Launch.session.Send(make_C1305_FacebookInviteFriend.Make(tempList[sessionNo].Count, tempList[sessionNo]));
                break;

            case 2:
                Launch.session.Send(make_C1307_FacebookAskEnergy.Make(tempList[sessionNo]));
                break;

            case 3:
                Launch.session.Send(make_C1306_FacebookTaskSendEnergy.Make(tempList[sessionNo]));
                break;
        }
    }

    private List<List<string>> SpiteArrList(List<string> _list)
    {
        List<List<string>> _resultList = new List<List<string>>();
        // Example: 320 ids give Ceiling(2.13) = 3 batches of 150, 150 and 20. An empty list gives
        // 0 batches.
        double count = System.Math.Ceiling(_list.Count / 150f);
        for (int i = 0; i < count; i++)
        {
            List<string> tempList = new List<string>();
            for (int j = 0; j < 150; j++)
            {
                if (i * 150 + j < _list.Count)
                {
                    tempList.Add(_list[i * 150 + j]);
                }
                else
                {
                    break;
                }
            }
            _resultList.Add(tempList);
        }
        return _resultList;
    }
}
