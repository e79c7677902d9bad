/*
 * Describes tutorial guide steps: how a step starts and ends, which window and widget the player
 * must click, whether the game pauses, and which step follows through NextID. GetGuide resolves a
 * step ID from the static guide map. A caller can follow a sequence by passing each NextID back
 * in.
 */
using System.Collections.Generic;

public class RefGuide : RefBase
{
    public static Dictionary<int , RefGuide> guide = new Dictionary<int, RefGuide>();

	/// <summary>
	/// ID
	/// </summary>
	public int ID;

	/// <summary>
	///  下一步引导ID
	/// </summary>
	public int NextID;

	/// <summary>
	/// 基类引导ID  用于多步操作基类ID
	/// </summary>
	public int BaseID;

	/// <summary> 最高等级限制</summary>
	public int RestrictLevel;

	/// <summary> 结束条件</summary>
	public WinMsgType GroupCondition;

	/// <summary> 结束条件需要的数值</summary>
	public string GroupConditionValue;

	/// <summary> 预留卡片结束条件列表 </summary>
	public List<int> ReserveCard;

	/// <summary> 是否暂停游戏 </summary>
	public bool PauseGame;

	/// <summary> 开始条件</summary>
	public WinMsgType BeginContidion;

	/// <summary> 开始条件需要的数值</summary>
	public string BeginConditionValue;

	/// <summary> 结束条件</summary>
	public WinMsgType EndContidion;

	/// <summary> 结束条件需要的数值</summary>
	public string EndContidionValue;

	/// <summary> 引导类型 </summary>
	public List<GuideType> GuideType;

	/// <summary> 对话条目ID </summary>
	public int DialogueID;

	/// <summary> 响应点击界面名称 </summary>
	public string ClickWindow;

	/// <summary> 响应点击控件名称 </summary>
	public string ClickWidget;

    public override string GetFirstKeyName()
    {
        return "ID";
    }

	public override void LoadByLine(Dictionary<string, string> _value, int _line)
	{
		base.LoadByLine(_value, _line);
		this.ID                          = GetInt("ID");
		this.NextID                  = GetInt("NextID");
		this.BaseID                  = GetInt("BaseID");
		this.RestrictLevel         = GetInt("RestrictLevel");
		// The start, end and group-end conditions all use WinMsgType, each paired with a string
		// value that this class stores without parsing.
		this.GroupCondition             = (WinMsgType) GetEnum("GroupCondition", typeof(WinMsgType));
		this.GroupConditionValue        = GetString("GroupConditionValue");
		// ReserveCard and GuideType are each read as a list from a single column.
		this.ReserveCard                = GetList<int>("ReserveCard", typeof(int));
		this.PauseGame                  = GetBool("PauseGame");
		this.BeginContidion             = (WinMsgType) GetEnum("BeginContidion", typeof(WinMsgType));
		this.BeginConditionValue        = GetString("BeginConditionValue");
		this.EndContidion               = (WinMsgType) GetEnum("EndContidion", typeof(WinMsgType));
		this.EndContidionValue          = GetString("EndContidionValue");
		this.GuideType                  = this.GetList<GuideType>("GuideType" , typeof(GuideType));
		this.DialogueID                 = GetInt("DialogueID");
		this.ClickWindow                = GetString("ClickWindow");
		this.ClickWidget                = GetString("ClickWidget");
	}

    public static RefGuide GetGuide(int _guideID)
    {
        // ID 0 means no step and returns null without logging, so a NextID of 0 ends a chain
        // quietly. Any other unknown ID logs an error and also returns null.
        if (_guideID == 0)
            return null;

        RefGuide _tmpGuide = null;
        if (!guide.TryGetValue(_guideID , out _tmpGuide))
        {
            UnityEngine.Debug.LogError("没有配置的引导ID： " + _guideID);
        }
        return _tmpGuide;
    }
}
