/*
 * Shows the before-game or after-game announcement selected by OpenWnd, reading the parsed
 * Announcement from VersionMgr each time. OnOpen calls RefreshWnd, which uses one of two layouts:
 * a table of collapsible rows for Title notices, or a label or picture for the other styles. For
 * image notices, imgIdx walks through the image list: each Sure press moves to the next picture,
 * and after the last one the window closes. Downloaded textures are cached on their entries. The
 * Go button appears only for after-game notices that pass the activity and player checks, and it
 * routes through ProcessGoTo.
 */
using UnityEngine;
using System.Collections.Generic;
using core.ProtoEnum;

public class NoticeWindow : BaseWindowWrapper<NoticeWindow>
{
	/// <summary>
	/// Pool of announcement rows that grows on demand and is reused across refreshes.
	/// </summary>
	List<AnnouncementGroup> activityUIList = new List<AnnouncementGroup>();
	private UIGrid btnGrid;
	private UIButton btnSure;
	private UIButton btnGoTo;
	private UIPanel panel;
	private UITable table;
    private UIScrollView scrollView;
	private GameObject activity_Notice_Template;

	private UILabelEx lblContent;
	private UITexture uiTexPic;

	private SysNoticeType noticeType = SysNoticeType.Before_Game;
	/// <summary>
	/// Index into the current announcement's image list. OpenWnd resets it to 0 and the Sure button
	/// advances it.
	/// </summary>
	private int imgIdx = 0;
    private GameObject loadingTag;

	public NoticeWindow()
	{
		
	}

	protected override void OnInitCfg()
	{
		base.OnInitCfg();
		destroy = true;
	}

	protected override void OnInitUIControlLogic()
	{
		base.OnInitUIControlLogic();

		activityUIList.Clear();
		btnGrid = uiPrefab.GetChildControl<UIGrid>("Container_Btn");
		btnSure = uiPrefab.GetChildControl<UIButton>("Container_Btn/Btn_Sure");
		EventDelegate.Set(btnSure.onClick, OnSureBtn);
		btnGoTo = uiPrefab.GetChildControl<UIButton>("Container_Btn/Btn_Go");
		EventDelegate.Set(btnGoTo.onClick, OnGoToBtn);
		btnGoTo.gameObject.SetActive(false);

		lblContent = uiPrefab.GetChildControl<UILabelEx>("UISv_Content/Panel/Lbl_Content");
		lblContent.SetActive(false);
		uiTexPic = uiPrefab.GetChildControl<UITexture>("UISv_Content/Texture_Pic");
		uiTexPic.mainTexture = null;
		uiTexPic.material = null;
		uiTexPic.gameObject.SetActive(false);

		panel = uiPrefab.GetChildControl<UIPanel>("UISv_Content/Panel");
		table = panel.gameObject.GetComponentInChildrenFast<UITable>();
		scrollView = panel.gameObject.GetComponentInChildrenFast<UIScrollView>();
		if (table != null)
		{
			// Rows are named with zero-padded indices in ShowTitleStyleNotice, so alphabetic order
			// matches list order.
			table.sorting = UITable.Sorting.Alphabetic;
		}

		activity_Notice_Template = uiPrefab.GetChildControl<Transform>("Prefab_Activity_Template").gameObject;
		activity_Notice_Template.SetActive(false);

		subUIPanels.Add(panel);

        loadingTag = uiPrefab.GetChildControl<Transform>("UISv_Content/Loading").gameObject;
        loadingTag.SetActive(false);
    }

	protected override void OnOpen ()
	{
		base.OnOpen ();
		RefreshWnd();
	}

	protected override void OnPreOpen()
	{
		base.OnPreOpen();
		// Paired with the removal in OnPreClose so the return handler is registered only while the
		// window is open.
		EventDelegate.Add(Launch.OnClickReturn, DoClose);
	}

	protected override void OnPreClose()
	{
		base.OnPreClose();
		EventDelegate.Remove(Launch.OnClickReturn, DoClose);
	}

    protected override void OnClose()
    {
        base.OnClose();
        loadingTag.SetActive(false);
    }

	public void OpenWnd(SysNoticeType _type)
	{
		noticeType = _type;
		imgIdx = 0;
		DoOpen();
	}

	/// <summary>
	/// Title notices close on one press, and so do label notices. With three images, presses move
	/// imgIdx 0→1→2, and the next press makes it 3, which closes the window.
	/// </summary>
	void OnSureBtn()
	{
		Announcement ann = null;
		if (noticeType == SysNoticeType.Before_Game)
		{
			ann = VersionMgr.Instance.notice_BeforeGame;
		}
		else
		{
			ann = VersionMgr.Instance.notice_AfterGame;
		}

		if (ann == null || VersionMgr.Instance.GetSysNoticeStyle(noticeType) == SysNoticeStyle.Title)
		{
			Close();
			return;
		}

		imgIdx++;
		if (ann.style == SysNoticeStyle.Img && imgIdx < ann.imgAnnList.Count)
		{
			if (imgIdx < ann.imgAnnList.Count)
			{
				RefreshWnd();
			}
		}
		else
		{
			Close();
		}
	}

	/// <summary>
	/// Always reads the after-game announcement, because the Go button is only made visible for
	/// after-game notices.
	/// </summary>
	void OnGoToBtn()
	{
		Announcement ann = VersionMgr.Instance.notice_AfterGame;
		if (!ann.useGoTo)
		{
			return;
		}

		if (ann.style == SysNoticeStyle.Img)
		{
			if (imgIdx >= ann.imgAnnList.Count)
			{
				return;
			}
			ImgNotice imgNotice = ann.imgAnnList[imgIdx];
			ProcessGoTo(imgNotice.go, imgNotice.loginPrizeId);
		}
		else if (ann.style == SysNoticeStyle.Title)
		{
			ProcessGoTo(ann.txtNotice.go, ann.txtNotice.loginPrizeId);
		}
	}

	/// <summary>
	/// _festivalID receives the notice's loginPrizeId. None opens the general activity list rather
	/// than a specific activity.
	/// </summary>
	void ProcessGoTo(ActivityType _go, int _festivalID = 0)
	{
		if (_go == ActivityType.MagicDrawCard)
		{
			DefaultOpen.OpenDivinationWindow();
		}
		else if (_go == ActivityType.FirstRecharge)
		{
			DefaultOpen.OpenFirstBuyWindow();
		}
		else if (_go == ActivityType.None)
		{
			DefaultOpen.OnOpenActivities();
		}
		else
		{
			DefaultOpen.OpenActivityWindow(_go, _festivalID);
		}
	}

	void RefreshWnd()
	{
        // Scroll position is reset before the content changes, so the previous notice's offset is
        // not carried over.
        scrollView.ResetPosition();

		SysNoticeStyle style = VersionMgr.Instance.GetSysNoticeStyle(noticeType);
		// Title notices use the table. Other styles go to ShowNotice, which then chooses between
		// the label and the picture.
		table.gameObject.SetActive(style == SysNoticeStyle.Title);
		lblContent.SetActive(style != SysNoticeStyle.Title);
		uiTexPic.gameObject.SetActive(style != SysNoticeStyle.Title);
		if (style == SysNoticeStyle.Title)
		{
			ShowTitleStyleNotice();
		}
		else
		{
			ShowNotice();
		}
	}

	void ShowTitleStyleNotice()
	{
		if (activity_Notice_Template == null)
		{
			Debug.LogError("ShowOrigNotice activity_Notice_Template == null");
			return;
		}

		TextNotice txtNotice = null;
		if (noticeType == SysNoticeType.Before_Game)
		{
			txtNotice = VersionMgr.Instance.notice_BeforeGame.txtNotice;
		}
		else
		{
			txtNotice = VersionMgr.Instance.notice_AfterGame.txtNotice;
		}
		// The && chain short-circuits, so the activity check and CheckGoToBtn run only for
		// after-game notices.
		bool b_CanGo = noticeType == SysNoticeType.After_Game &&
			BaseWindowWrapper<ActivityWindow>.instance.CheckActivityIconSilence(txtNotice.go, txtNotice.loginPrizeId) && CheckGoToBtn();
		btnGoTo.gameObject.SetActive(b_CanGo);
		btnGrid.repositionNow = true;

		// Sorted before filtering so the remaining rows keep the comparer's order.
		List<RefAnnouncement> refAnnouncementList = new List<RefAnnouncement>(txtNotice.refAnns.Values);
		refAnnouncementList.Sort(RefAnnouncement.ComparerNotice);
		for (int i = 0; i < refAnnouncementList.Count; i++)
		{
			if (string.IsNullOrEmpty(refAnnouncementList[i].Title))
			{
				refAnnouncementList.RemoveAt(i); //通知公告表中为同一公告的，填写一行title文本，另一行为空
				// Stepping back makes sure the element that slid into slot i is not skipped.
				i--;
			}
		}

		for (int i = 0; i < refAnnouncementList.Count; i++)
		{
			// Rows are created only when the pool is short. For example, going from 2 to 5
			// announcements adds 3 rows.
			if (i >= activityUIList.Count)
			{
				AnnouncementGroup _announcementUI = new AnnouncementGroup();
				GameObject obj = NGUITools.AddChild(table.gameObject, activity_Notice_Template);
				_announcementUI.InitGroup(obj);
				activityUIList.Add(_announcementUI);
			}

			activityUIList[i].parent.SetActive(true);
			// Zero-padding makes name order match index order for the Alphabetic table: "00000009"
			// sorts before "00000010", whereas "9" would sort after "10".
			activityUIList[i].parent.name = i.ToString("D8");
			activityUIList[i].SetGroupValue(refAnnouncementList[i]);
		}

		// Pooled rows beyond the current count are hidden rather than destroyed.
		for (int i = refAnnouncementList.Count; i < activityUIList.Count; i++)
		{
			activityUIList[i].parent.SetActive(false);
		}

		// Asks the table to lay out again after rows were shown, hidden or filled.
		table.repositionNow = true;
	}

	void ShowNotice()
	{
		Announcement ann = null;
		if (noticeType == SysNoticeType.Before_Game)
		{
			ann = VersionMgr.Instance.notice_BeforeGame;
		}
		else
		{
			ann = VersionMgr.Instance.notice_AfterGame;
		}

		lblContent.SetActive(ann.style != SysNoticeStyle.Img);
		uiTexPic.gameObject.SetActive(ann.style == SysNoticeStyle.Img);

		if (ann.style == SysNoticeStyle.Img)
		{
			ImgNotice imgAnn = ann.imgAnnList[imgIdx];

			bool b_CanGo = noticeType == SysNoticeType.After_Game &&
				BaseWindowWrapper<ActivityWindow>.instance.CheckActivityIconSilence(imgAnn.go, imgAnn.loginPrizeId) && CheckGoToBtn();
            btnGoTo.gameObject.SetActive(b_CanGo);
			btnGrid.repositionNow = true;

			Texture tex = imgAnn.tex;
			if (tex != null)
			{
				uiTexPic.mainTexture = tex;
			}
			else
			{
				if (imgIdx >= ann.imgAnnList.Count)
				{
					Debug.LogError("imgIdx out of range. ImgIdx:  " + imgIdx);
					return;
				}

				// The loading marker shows only when nothing is displayed yet. Otherwise the
				// previous picture stays up while the next one downloads.
				loadingTag.SetActive(uiTexPic.mainTexture == null);

				string url = imgAnn.url;
				// Captured so a late download only updates the display if the user is still on
				// that picture. If image 0 finishes after Sure moved to image 1, it is cached on
				// its entry but not shown.
				int loadIdx = imgIdx;
				uiWindow.StartCoroutine(ann.Co_LoadImg(url, delegate(Texture txt2D)
				{
					if (txt2D != null)
					{
						imgAnn.tex = txt2D;
						if (imgIdx == loadIdx)
						{
							uiTexPic.mainTexture = txt2D;
							loadingTag.SetActive(false);
						}
					}
				}));
			}
		}
		else
		{
			lblContent.text = ann.text;
		}
	}

	/// <summary>
	/// Returns false as soon as any of three checks fails, in this order: the level check, the card
	/// limit, then the equipment limit.
	/// </summary>
	bool CheckGoToBtn()
	{
		// 等级不够时不能前往活动界面
		if (!PlayerInforMgr.Instance.ChcekConsumeLevel(RefGeneral.GetIntValue("ActivityOpenLevel", 0), true))
		{
			return false;
		}
		
		if(CardListMgr.Instance.CheckLimitCard(false))
		{
			return false;
		}

		if(ItemMgr.Instance.CheckEquipLimit(false))
		{
			return false;
		}

		return true;
	}

	/// <summary>
	/// One collapsible row: the toggle on the row root shows or hides the content label under the
	/// title.
	/// </summary>
	public class AnnouncementGroup : UIGroup
	{
		public UIToggle toggle;
		public UILabelEx title;
		public UILabelEx content;

		public override void InitGroup(GameObject _parent)
		{
			base.InitGroup(_parent);

			toggle = _parent.GetComponent<UIToggle>();
			title = _parent.GetChildControl<UILabelEx>("Background1");
			content = _parent.GetChildControl<UILabelEx>("Checkmark1");
		}

		protected override void ClearGroup()
		{
			base.ClearGroup();
			title.text = string.Empty;
			content.text = string.Empty;
		}

		public void Show(bool _show)
		{
			parent.gameObject.SetActive(_show);
		}

		public void SetGroupValue(RefAnnouncement _announcement)
		{
			title.text = _announcement.Title;
			// Content uses ';' as a line separator, so "a;b" shows as two lines.
			content.text = string.Join("\r\n", _announcement.Content.Split(';'));

			bool b_toggle = _announcement.ID == 1; //id=1的公告默认打开
			toggle.value = b_toggle;
			content.SetActive(b_toggle);

			// Set replaces any earlier handler, so reusing a pooled row does not stack callbacks.
			EventDelegate.Set(toggle.onChange, OnToggleChanged);
		}

		void OnToggleChanged()
		{
			content.SetActive(toggle.value);
			// Showing or hiding content changes the row height, so the table is laid out again
			// through the static window instance.
			NoticeWindow.instance.table.repositionNow = true;
		}
	}
}
