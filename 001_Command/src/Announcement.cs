/*
 * Parses one notice string from the server into one of three display forms and keeps the result
 * for the notice window. Init clears any earlier state first. A string starting with "[tag]"
 * becomes a Title notice backed by announcement table rows. A string containing "[img]" becomes a
 * list of image entries, and anything else is kept whole as label text. Co_LoadImg is a coroutine
 * the window runs to download a picture on demand and pass it to a callback.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using core.ProtoEnum;

public class Announcement
{
	/// <summary>
	/// Checked by the window's Go button handler before any navigation happens.
	/// </summary>
	public bool useGoTo = false;
	public SysNoticeStyle style = SysNoticeStyle.None;
	public string text = string.Empty;
	public List<ImgNotice> imgAnnList = new List<ImgNotice>();

	/// <summary>
	/// Set only for Title notices and null for every other style.
	/// </summary>
	public TextNotice txtNotice = null;

	public void Init(string _strFromServer)
	{
		Clear();
		if (string.IsNullOrEmpty(_strFromServer))
		{
			return;
		}

		if (_strFromServer.StartsWith("[tag]"))
		{
			style = SysNoticeStyle.Title;

			// RemoveEmptyEntries drops blank pieces, so
			// "[tag]X[skip]MagicDrawCard[/skip][festivalID]5[/festivalID]" gives ["[tag]X",
			// "MagicDrawCard", "5"]. An empty skip section would shift the id into the activity
			// slot.
			string[] ss = _strFromServer.Split(new string[] { "[skip]", "[/skip]", "[festivalID]", "[/festivalID]" }, StringSplitOptions.RemoveEmptyEntries);
			txtNotice = new TextNotice();

			if (ss.Length > 0)
			{
				BaseRefDataMgr<RefDataMgr>.LoadByTable<int, RefAnnouncement>(txtNotice.refAnns, D2TableMgr.LoadTableByText("announcement", ss[0], 2, 3));
			}
			if (ss.Length >= 2)
			{
				// Enum.Parse throws on an unknown activity name; it is logged and go stays None.
				try
				{
					txtNotice.go = (ActivityType)Enum.Parse(typeof(ActivityType), ss[1], true);
				}
				catch (Exception _e)
				{
					Debug.LogError(_e.ToString());
				}
			}
			if (ss.Length >= 3)
			{
				try
				{
					// A non-numeric id is logged, and loginPrizeId stays 0.
					txtNotice.loginPrizeId = int.Parse(ss[2]);
				}
				catch (Exception _e)
				{
					Debug.LogError(_e.ToString());
				}
			}
		}
		else if (_strFromServer.Contains("[img]"))
		{
			style = SysNoticeStyle.Img;
			// Any non-empty text outside the tags also becomes a piece, so "x[img]a[/img]" yields
			// two entries.
			string[] allImg = _strFromServer.Split(new string[] { "[img]", "[/img]" }, StringSplitOptions.RemoveEmptyEntries);

			for (int i = 0; i < allImg.Length; i++)
			{
				// Each piece is read as url, then activity name, then prize id, with the same
				// shifting on empty sections as the Title form.
				string[] urlPlus = allImg[i].Split(new string[] { "[url]", "[/url]", "[skip]", "[/skip]", "[festivalID]", "[/festivalID]" }, StringSplitOptions.RemoveEmptyEntries);
				ImgNotice imgNotice = new ImgNotice();
				imgAnnList.Add(imgNotice);
				if (urlPlus.Length > 0)
				{
					imgNotice.url = urlPlus[0];
				}
				if (urlPlus.Length >= 2)
				{
					try
					{
						imgNotice.go = (ActivityType)Enum.Parse(typeof(ActivityType), urlPlus[1], true);
					}
					catch (Exception _e)
					{
						Debug.LogError(_e.ToString());
					}
				}
				if (urlPlus.Length >= 3)
				{
					try
					{
						imgNotice.loginPrizeId = int.Parse(urlPlus[2]);
					}
					catch (Exception _e)
					{
						Debug.LogError(_e.ToString());
					}
				}
			}
		}
		else
		{
			style = SysNoticeStyle.Lable;
			text = _strFromServer;
		}
	}

	public void Clear()
	{
		imgAnnList.Clear();
		txtNotice = null;
		style = SysNoticeStyle.None;
		useGoTo = false;
		text = string.Empty;
	}

	public IEnumerator Co_LoadImg(string _shortUrl, Action<Texture> _onComplete)
	{
		WWW www = new WWW(_shortUrl);
		yield return www;

		// On a download error the callback is never invoked, so the caller gets no texture.
		if (www.error != null)
		{
			Debug.LogError("WWW download had an error:" + www.error);
			yield break;
		}

		if (www.texture != null)
		{
			_onComplete(www.texture);
		}
	}

	public bool HasNotice
	{
		get
		{
			// False after Init with a null or empty string.
			return style != SysNoticeStyle.None;
		}
	}
}

public class ImgNotice
{
	public string url = null;
	public Texture tex = null;
	public ActivityType go = ActivityType.None;
	public int loginPrizeId = 0;
}

public class TextNotice
{
	public ActivityType go = ActivityType.None;
	public int loginPrizeId = 0;
	public Dictionary<int, RefAnnouncement> refAnns = new Dictionary<int, RefAnnouncement>();
}
