/*
 * Turns language-table ids into display text and routes it to message windows. Once Init has
 * registered On_RecvServerMsg, server pushes on protocol (1, 5) arrive there and become wallpaper
 * notices, either directly or through a table lookup. The static helpers look ids up in
 * RefLanguage.language, fill in format slots and hand the text to WinMsg through ShowSystemNotice.
 * The chosen language is kept in LocalSave under "Language".
 */
using c2g;
using System.Collections.Generic;
using UnityEngine;
public class GameMessage : PluginSingleton<GameMessage>
{
	/// <summary>
	/// Last message type received from the server; ShowMessage sets it to 1.
	/// </summary>
	public static int universeMessageType = 0;
	private Language curLanguage = Language.zhCN;
	public GameMessage()
	{
		if (LocalSave.GetString("Language").Equals(string.Empty))
		{
			LocalSave.SetString("Language", Language.zhCN.ToString());
		}
		// Enum.Parse throws if the stored name is not a Language member.
		curLanguage = (Language)System.Enum.Parse(typeof(Language), LocalSave.GetString("Language"));
	}

	public void Init()
	{
		PluginSingleton<ProtolHandler>.Instance.RegisterHandler(1, 5, On_RecvServerMsg, true);
	}

	public void Clear()
	{
		// Pairs with Init to remove the same (1, 5) handler.
		PluginSingleton<ProtolHandler>.Instance.UnregisterHandler(0x1, 0x5, On_RecvServerMsg);
	}

	private void On_RecvServerMsg(RenreVio.NetworkPacket _msg)
	{
		c2g.S_SendUniverse.data packetData = _msg.GetPacketData<c2g.S_SendUniverse.data>();
		if (packetData.key == null)
		{
			return;
		}
		if (packetData.messages == null)
		{
			return;
		}
		// The key match ignores case; any other key is treated as a language id, with its messages
		// as format arguments.
		if (string.Compare("webGmAnnouncement", packetData.key, true) == 0)
		{
			// Announcements with clientType 1 are dropped.
			if (packetData.clientType == 1)
			{
				return;
			}
			universeMessageType = packetData.messageType;
			// Only the first message is shown, with each "&nbsp;" turned into a plain space.
			string msg = packetData.messages[0].Replace("&nbsp;"," ");
			ShowSystemNotice(msg, MessageWindowType.Wallpaper);
		}
		else
		{
			universeMessageType = packetData.messageType;
			WallpaperInfo(packetData.key, packetData.messages.ToArray());
		}
	}
	public Language CurLanguage
	{
		get
		{
			return this.curLanguage;
		}
		set
		{
			// Only a real change is saved to LocalSave.
			if (value == this.curLanguage)
			{
				Debug.Log("Language version is the same:" + this.curLanguage.ToString());
			}
			else
			{
				Debug.Log("Language changed from\"" + this.curLanguage.ToString() + "\"to\"" + value.ToString() + "\"");
				this.curLanguage = value;
				LocalSave.SetString("Language", value.ToString());
			}
		}
	}
	/// <summary>
	/// 返回文案
	/// </summary>
	/// <param name="_id"></param>
	/// <returns></returns>
	public static string GetLang(string _id)
	{
		RefLanguage refLanguage;
		if (string.IsNullOrEmpty(_id) || !(RefLanguage.language.TryGetValue(_id.Trim(), out refLanguage)))
		{
			// Unknown or empty ids come back unchanged, so callers can pass raw text.
			return _id;
		}

		string content = RefLanguage.GetLanguage(refLanguage);
		if (content != null)
		{
			// A translation starting with "*" yields an empty string.
			if (content.StartsWith("*"))
			{
				return string.Empty;
			}
			else
			{
				if (_id.StartsWith("*"))
				{
					// For ids starting with "*", each "/ " in the text becomes a single space.
					content = content.Replace("/ ", " ");
				}
				return content;
			}
		}
		return _id;
	}
	public static string GetLang(string _id, params object[] _obj)
	{
		RefLanguage refLanguage;
		if (string.IsNullOrEmpty(_id) || !(RefLanguage.language.TryGetValue(_id.Trim(), out refLanguage)))
		{
			Debug.LogError("GetLang can not find id : " + _id);
			return _id;
		}

		string content = RefLanguage.GetLanguage(refLanguage);
		// Unlike the overload without arguments, a null translation returns null rather than the
		// id, and a format error is not caught here.
		if (content == null)
		{
			return content;
		}
		return string.Format(content, _obj);
	}

	public static string GetSystemMessage(string _id, params object[] _obj)
	{
		if (_id == null)
		{
			// A null id means _obj[0] is the text itself, shown at once as a system prompt; the
			// empty return stops ShowMessage from showing it a second time.
			ShowSystemNotice(_obj[0].ToString(), MessageWindowType.SystemPrompt);
			return "";
		}
		RefLanguage refLanguage;
		// The id is not trimmed here, unlike in GetLang.
		if (string.IsNullOrEmpty(_id) || !(RefLanguage.language.TryGetValue(_id, out refLanguage)))
		{
			Debug.LogError("ShowMessage can not find id : " + _id);
			return string.Empty;
		}

		string content = RefLanguage.GetLanguage(refLanguage);
		if (string.IsNullOrEmpty(content))
		{
			return string.Empty;
		}

		if (_obj != null && _obj.Length > 0)
		{
			for (int i = 0; i < _obj.Length; i++)
			{
				// Arguments containing "@" are replaced in the caller's array by their
				// translation.
				if (_obj[i].ToString().Contains("@"))
				{
					_obj[i] = GetLang(_obj[i].ToString());
				}
			}
			// On a format error the unformatted template is returned.
			try
			{
				content = string.Format(content, _obj);
			}
			catch
			{
			}
		}
		return content;
	}

	public static void WallpaperInfo(string _id, params object[] _obj)
	{
		if (_id == null)
		{
			ShowSystemNotice(_obj[0].ToString(), MessageWindowType.Wallpaper);
			return;
		}
		RefLanguage refLanguage;
		if (string.IsNullOrEmpty(_id) || !(RefLanguage.language.TryGetValue(_id, out refLanguage)))
		{
			Debug.LogError("ShowMessage can not find id : " + _id);
			return;
		}

		string content = RefLanguage.GetLanguage(refLanguage);
		if (string.IsNullOrEmpty(content))
		{
			return;
		}
		if (_obj != null && _obj.Length > 0)
		{
			for (int i = 0; i < _obj.Length; i++)
			{
				// Every argument passes through GetLang; arguments with no translation stay as
				// their own text.
				_obj[i] = GetLang(_obj[i].ToString());
			}
			try
			{
				content = string.Format(content, _obj);
			}
			catch
			{
			}
		}
		if (string.IsNullOrEmpty(content))
		{
			return;
		}
		List<MessageWindowType> Windows = refLanguage.Windows;
		// The text is shown once for each window type listed for the id.
		foreach (var item in Windows)
		{
			ShowSystemNotice(content, item);
		}
	}

	public static void ShowMessage(string _id, params object[] _obj)
	{
		string content = GetSystemMessage(_id, _obj);
		if (string.IsNullOrEmpty(content))
		{
			return;
		}

		RefLanguage refLanguage;
		// The id is looked up again only to get its window list, because GetSystemMessage returns
		// just the text.
		if (string.IsNullOrEmpty(_id) || !(RefLanguage.language.TryGetValue(_id, out refLanguage)))
		{
			Debug.LogError("ShowMessage can not find id : " + _id);
			return;
		}
		universeMessageType = 1;
		List<MessageWindowType> Windows = refLanguage.Windows;
		foreach (var item in Windows)
		{
			ShowSystemNotice(content, item);
		}
	}

	public static void ShowSystemNotice(string msg, MessageWindowType messageType)
	{
		WinMsg.SendMsg(WinMsgType.ShowMessage, msg, messageType);
	}

	public static void ShowSystemNoticeEx(string msg, MessageWindowType messageType)
	{
		// Translates msg first; an unknown id is shown as given.
		ShowSystemNotice(GetLang(msg), messageType);
	}

}
