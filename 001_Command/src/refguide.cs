/*
 * Describes one tutorial guide step keyed by ID, linked to the next step through NextID. Each step
 * carries group, begin and end triggers as WinMsgType values with their parameters, a list of
 * guide types, a dialogue ID and the window and widget names to click. GetGuide fetches a step and
 * treats ID 0 specially.
 */
using System.Collections.Generic;

public class RefGuide : RefBase 
{
    public int ID;
    public int NextID;
	//存储基类的ID.如果此ID值不为0，则使用BaseID这条记录的绑定对象，覆盖本条记录的绑定对象
	public int BaseID;
    public int RestrictLevel;
	//分组触发条件
    public WinMsgType GroupCondition;
	//分组触发条件参数
    public int GroupConditionValue;
    public List<int> ReserveCard;
    public bool PauseGame;
	//开始触发条件
    public WinMsgType BeginContidion;
    /// <summary>
    /// Kept as raw text, unlike the integer GroupConditionValue; this class does not interpret it.
    /// </summary>
    public string BeginConditionValue;
	//结束触发条件
    public WinMsgType EndContidion;
    public string EndContidionValue;
    public List<GuideType> GuideType;
    public int DialogueID;
    public string ClickWindow;
    public string ClickWidget;
	

    public override string GetFirstKeyName()
    {
        return "ID";
    }

    public override void LoadByLine(Dictionary<string, string> _value, int _line)
    {
        base.LoadByLine(_value, _line);
	
        ID = GetInt("ID");
		NextID = GetInt("NextID");
        // Only the stored value is read here. The override described above is not applied in this
        // class.
        BaseID = GetInt("BaseID");
		RestrictLevel = GetInt("RestrictLevel");
		GroupCondition = (WinMsgType)GetEnum("GroupCondition", typeof(WinMsgType));
		GroupConditionValue = GetInt("GroupConditionValue");
		// ReserveCard and GuideType are each read as typed lists from a single column.
		ReserveCard = GetList<int>("ReserveCard", typeof(int));
        PauseGame = GetBool("PauseGame");
		BeginContidion = (WinMsgType)GetEnum("BeginContidion", typeof(WinMsgType));
		BeginConditionValue = GetString("BeginConditionValue");
		EndContidion = (WinMsgType)GetEnum("EndContidion", typeof(WinMsgType));
		EndContidionValue = GetString("EndContidionValue");
		GuideType = GetList<GuideType>("GuideType", typeof(GuideType));
		DialogueID = GetInt("DialogueID");
		ClickWindow = GetString("ClickWindow");
		ClickWidget = GetString("ClickWidget");
    }

    public static RefGuide GetGuide(int _guideID)
    {
        RefGuide data = null;
		// ID 0 returns null without a lookup or a log entry, so an ID of 0 quietly yields no step.
		if(_guideID == 0)
		{
			return null;
		}
        // A nonzero unknown ID logs an error and returns null.
        if (!Singleton<RefDataMgr>.Instance.guide.TryGetValue(_guideID, out data))
        {
            UnityEngine.Debug.LogError("没有配置的引导ID： " + _guideID);
        }
        return data;
    }
}
