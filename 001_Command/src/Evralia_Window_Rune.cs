/*
 * Shows a rune detail popup with a side panel that walks down the rune's merge recipe.
 * RuneItemWindow shows the rune's owned count, level requirement and attributes, picks a
 * RuneEquipState, and drives RuneGetWayProxy. The proxy keeps a breadcrumb path of rune ids in
 * topSelectRuneIdList, drawn by pooled TopRuneProxy items. Clicking a material pushes its id onto
 * the path, and clicking a breadcrumb or Back cuts the path back to that entry. For the last rune
 * on the path, the panel shows either its recipe (materials, counts and gold cost) or, when it has
 * no materials, its ways to get it. Packet handlers and the rune-count message are registered only
 * between OnOpen and OnClose, and they refresh both parts.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using core;
using c2g;

/// <summary>
/// Owns the breadcrumb state and the two lower-right panels (merge detail and get-way); itemInfo
/// and refRune always describe the rune last passed to SetData.
/// </summary>
public class RuneGetWayProxy{
	/// <summary>
	/// Caps the material slots; a recipe with more materials shows only its first four, because of
	/// the Mathf.Min in RefreshMergeDetail.
	/// </summary>
	const int MaxMergeNum=4;

	UITable topItemGrid;
	UIGrid mergeGrid;
	UIScrollViewEx scrollView;

	UILabelEx lblCost;
	UILabelEx lblTip;

	UILabelEx lblGetWayCurNum;

	/// <summary>
	/// Indexed by material count minus one, so a two-material recipe lights arrowList[1].
	/// </summary>
	GameObject[] arrowList=new GameObject[MaxMergeNum];
	BagItemGroup[] matProxyList=new BagItemGroup[MaxMergeNum];
	FlyItemGroup[] matFlyProxyList=new FlyItemGroup[MaxMergeNum];
	BagItemGroup runProxy=new BagItemGroup();
	BagItemGroup runGetWayProxy=new BagItemGroup();
	/// <summary>
	/// Pooled breadcrumb items reused by index; extra items are only hidden, never destroyed.
	/// </summary>
	List<TopRuneProxy> topRunePorxyList=new List<TopRuneProxy>();

	TweenAlpha tweenAlpha;
	UIButtonEx btnMerge;
	UIButtonEx btnBack;

	GameObject prefabTopItem;


	RefRune refRune;
	RewardStruct itemInfo;

	GameObject mergeDetailGo;
	GameObject getWayGo;
	UITable approachGrid;

	GameObject approachPrefab;

	/// <summary>
	/// Ordered path from the root rune down to the material currently viewed; SelectRune refuses
	/// ids already on it.
	/// </summary>
	public List<int> topSelectRuneIdList=new List<int>();

	/// <summary>
	/// Maps material id to how many are missing; rebuilt by RefreshMergeDetail and read by OnMerge,
	/// where empty means every material is on hand.
	/// </summary>
	Dictionary<int,int> lackList=new Dictionary<int, int>();

	List<ProduceProxy> approachList=new List<ProduceProxy>();

	public int finalSelectRuneId;

	/// <summary>
	/// Every child path looked up here must exist under go, which is the window's Container_Merge
	/// node.
	/// </summary>
	public RuneGetWayProxy(GameObject go){
		runProxy.InitGroup(go.GetChildControl<Transform>("Container_MergeDetail/Spt_Rune").gameObject);
		runGetWayProxy.InitGroup(go.GetChildControl<Transform>("Container_Way/Container_GetWay/Spt_RuneIcon").gameObject);
		arrowList[0]=go.GetChildControl<Transform>("Container_MergeDetail/Arrow1").gameObject;
		arrowList[1]=go.GetChildControl<Transform>("Container_MergeDetail/Arrow2").gameObject;
		arrowList[2]=go.GetChildControl<Transform>("Container_MergeDetail/Arrow3").gameObject;
		arrowList[3]=go.GetChildControl<Transform>("Container_MergeDetail/Arrow4").gameObject;
		mergeGrid=go.GetChildControl<UIGrid>("Container_MergeDetail/Grid");
		topItemGrid=go.GetChildControl<UITable>("UISv_Rune/Panel/UIGrid");
		btnBack=go.GetChildControl<UIButtonEx>("Container_Way/Btn_Back");
		// Runs from 1 because the children are named Spt_Mat1..4 and Spt_FlyMat1..4, and they are
		// stored at indices 0..3.
		for (int i = 1; i <= MaxMergeNum; i++) {
			GameObject item=go.GetChildControl<Transform>("Container_MergeDetail/Grid/Spt_Mat"+i).gameObject;
			BagItemGroup group=new BagItemGroup();
			group.InitGroup(item);
			matProxyList[i-1]=group;

			GameObject flyItem=go.GetChildControl<Transform>("Container_MergeDetail/Spt_FlyMat"+i).gameObject;
			FlyItemGroup flyGroup=new FlyItemGroup();
			flyGroup.InitGroup(flyItem);
			matFlyProxyList[i-1]=flyGroup;
		}
		lblCost=go.GetChildControl<UILabelEx>("Container_MergeDetail/Lbl_Spend");
		lblTip=go.GetChildControl<UILabelEx>("Container_MergeDetail/Lbl_Tip");
		tweenAlpha=go.GetChildControl<TweenAlpha>("Container_MergeDetail/Lbl_Tip");
		btnMerge=go.GetChildControl<UIButtonEx>("Container_MergeDetail/Btn_Merge");
		prefabTopItem=go.GetChildControl<Transform>("UISv_Rune/Tge_Rune").gameObject;

		mergeDetailGo=go.GetChildControl<Transform>("Container_MergeDetail").gameObject;
		getWayGo=go.GetChildControl<Transform>("Container_Way").gameObject;

		lblGetWayCurNum=go.GetChildControl<UILabelEx>("Container_Way/Container_GetWay/Lbl_Num");
		approachPrefab=go.GetChildControl<Transform>("Container_Way/Container_GetWay/UISv_Way/Prefab_Way").gameObject;
		approachGrid=go.GetChildControl<UITable>("Container_Way/Container_GetWay/UISv_Way/Panel/UIGrid");
		scrollView=go.GetChildControl<UIScrollViewEx>("Container_Way/Container_GetWay/UISv_Way/Panel");

		EventDelegate.Set(btnMerge.onClick,OnMerge);

		EventDelegate.Set(btnBack.onClick,OnBackClick);

		topRunePorxyList.Clear();
		topSelectRuneIdList.Clear();
		lackList.Clear();
		approachList.Clear();
	}

	/// <summary>
	/// Applies only after a rune has been shown and only when the ids match, so a count update for
	/// a rune other than the one currently displayed is ignored.
	/// </summary>
	public void RefreshData(RewardStruct _itemInfo){
		if(itemInfo==null)return;
		if(itemInfo.ItemID==_itemInfo.ItemID){
			itemInfo=_itemInfo;
			runProxy.SetData(itemInfo);
			RefreshMergeDetail();
		}
	}

	public void ClearData(){
		topSelectRuneIdList.Clear();
		lackList.Clear();
	}

	/// <summary>
	/// Pushes a material onto the path, rebuilds the breadcrumbs and loads the panels with the
	/// current owned count; a duplicate id logs an error and changes nothing.
	/// </summary>
	public void SelectRune(int _runeId){
		foreach(var id in topSelectRuneIdList){
			if(id==_runeId){
				Debug.LogError("重复:"+_runeId);
				return;
			}
		}
		topSelectRuneIdList.Add(_runeId);
		finalSelectRuneId=_runeId;

		SetTopRuneData();

		RewardStruct reward = new RewardStruct (PrizeType.Rune,_runeId,Singleton<ItemMgr>.Instance.GetRuneCount(_runeId));

		SetData(reward);
	}

	/// <summary>
	/// Rebuilds the path up to and including the chosen id, dropping everything after it; for
	/// example, [A,B,C] with B selected becomes [A,B]. If the id is absent, the full list is
	/// restored and nothing else happens.
	/// </summary>
	public void TopSelectRune(int _selectRuneId){
		//需要某个符文 ，先选中比他低级
		List<int> tempList=new List<int>(topSelectRuneIdList);
		topSelectRuneIdList.Clear();
		foreach(var runeId in tempList){
			topSelectRuneIdList.Add(runeId);
			if(_selectRuneId==runeId){
				finalSelectRuneId=_selectRuneId;
				SetTopRuneData();
				RewardStruct rd = new RewardStruct (PrizeType.Rune,_selectRuneId,Singleton<ItemMgr>.Instance.GetRuneCount(_selectRuneId));

				SetData(rd);
				return;
			}
		}
	}

	//刷新顶部符文数据和显示
	void SetTopRuneData(){
		// Hides every pooled item, reuses the first proxyNum of them, and instantiates more from
		// prefabTopItem when the path is longer than the pool.
		int refreshNum = topSelectRuneIdList.Count;
		int proxyNum=topRunePorxyList.Count;

		foreach (var p in topRunePorxyList) {
			p.go.SetActive(false);
		}

		for (int i = 0; i < refreshNum; i++) {
			int runeId=topSelectRuneIdList[i];
			TopRuneProxy proxy;
			if(i<proxyNum){
				proxy=topRunePorxyList[i];
				proxy.SetData(runeId);
				proxy.go.SetActive(true);
				// runeId is a per-iteration local, so each closure keeps its own id; Set replaces
				// the earlier handler so reused items don't stack callbacks.
				EventDelegate.Set(proxy.btnSelect.onClick,delegate() {
					TopSelectRune(runeId);
				});
			}else{
				proxy=new TopRuneProxy(NGUITools.AddChild(topItemGrid.gameObject,prefabTopItem));
				proxy.go.SetActive(true);
				proxy.SetData(runeId);
				EventDelegate.Set(proxy.btnSelect.onClick,delegate() {
					TopSelectRune(runeId);
				});
				topRunePorxyList.Add(proxy);
			}
			//最后一个显示卡片
			if(i==refreshNum-1){
				proxy.ShowArrow(false);
			}else{
				proxy.ShowArrow(true);
			}
		}
		topItemGrid.repositionNow=true;
	}

	//设置右下角两个区域的显示
	void SetData(RewardStruct _itemInfo){
		// Clears any lack hint left over from the rune shown before.
		lblTip.gameObject.SetActive(false);
		tweenAlpha.ResetToBeginning();
		itemInfo=_itemInfo;

		runProxy.SetData(itemInfo);
		runProxy.SetName(Singleton<GeneralDefine>.Instance.GetRuneQualityColor(_itemInfo.quality)+runProxy.itemData.itemName+"[-]");

		refRune=RefRune.GetRef(_itemInfo.ItemID);
		if(refRune==null)return;

		mergeDetailGo.SetActive(false);
		getWayGo.SetActive(false);

		if(refRune.CostMaterialList.Count==0){
			RefreshGetWay();
		}else{
			RefreshMergeDetail();
		}
	}

	//刷新右下角的合成业面
	void RefreshMergeDetail(){
		// The panel is made visible before the null check, so a missing recipe still leaves it
		// open.
		mergeDetailGo.SetActive(true);
		if(refRune==null)return;
		lackList.Clear();
		for (int i = 0; i < MaxMergeNum; i++) {
			arrowList[i].SetActive(false);
			matProxyList[i].Show(false);
		}
		// With two materials costNum is 2, so arrowList[1] and slots 0..1 are shown.
		int costNum = Mathf.Min(refRune.CostMaterialList.Count,MaxMergeNum);
		if(costNum==0)return;
		arrowList[costNum-1].SetActive(true);
		for (int i = 0; i < costNum; i++) {
			matProxyList[i].Show(true);
			int costRuneId=refRune.CostMaterialList[i];
			int needCount = refRune.CostCountList[i];
			matProxyList[i].SetData(PrizeType.Rune,refRune.CostMaterialList[i],0);
			// Clicking a material slot drills one level deeper by pushing that material onto the
			// path.
			matProxyList[i].SetOnClickCall(delegate {
				SelectRune(costRuneId);
			});

			int curNum=Singleton<ItemMgr>.Instance.GetRuneCount(costRuneId);

			string color;
			if(curNum<needCount){//缺少提示
				lackList.Add(costRuneId,needCount-curNum);//记录缺少信息
				color=Singleton<GeneralDefine>.Instance.RedColor;
			}else{
				color=Singleton<GeneralDefine>.Instance.WhiteColor;
			}

			matProxyList[i].SetCount(color+curNum+"[-]/"+needCount);
		}

		RefreshCostGold();

		mergeGrid.repositionNow=true;
	}

	/// <summary>
	/// Colours the gold cost red when the player's money is below CostGold; it is also called when
	/// a money-change packet arrives.
	/// </summary>
	public void RefreshCostGold(){
		if(refRune==null)return;
		string cost=Singleton<PlayerInforMgr>.Instance.playerInfo.money<refRune.CostGold?Singleton<GeneralDefine>.Instance.RedColor:Singleton<GeneralDefine>.Instance.WhiteColor;
		lblCost.text=cost+refRune.CostGold;
	}

	//刷新右下角获取途径界面
	void RefreshGetWay(){
		getWayGo.SetActive(true);

		if(refRune==null)return;

		runGetWayProxy.SetData(itemInfo);
		runGetWayProxy.SetName(Singleton<GeneralDefine>.Instance.GetRuneQualityColor(itemInfo.quality)+runProxy.itemData.itemName+"[-]");

		string color=itemInfo.count==0?Singleton<GeneralDefine>.Instance.RedColor:Singleton<GeneralDefine>.Instance.WhiteColor;
		lblGetWayCurNum.text=string.Format(GameMessage.GetLang("OwnNumbers"),color+itemInfo.count+"[-]");

		if(topSelectRuneIdList.Count>1){
			int needNum=0;
			//查找前一个符文需要要求该符文个数
			int preRuneId=topSelectRuneIdList[topSelectRuneIdList.Count-2];
			RefRune preRef=RefRune.GetRef(preRuneId);
			int preNeedNum = preRef.CostMaterialList.Count;
			for (int i = 0; i < preNeedNum; i++) {
				int needRuneId=preRef.CostMaterialList[i];
				int num = preRef.CostCountList[i];
				if(needRuneId==finalSelectRuneId){
					needNum=num;
					break;
				}
			}
			if(needNum!=0){
				string needStr=string.Format(GameMessage.GetLang("NeedNumbers"),Singleton<GeneralDefine>.Instance.YellowColor+needNum+"[-]");
				lblGetWayCurNum.text+=needStr;
			}
		}
			
		foreach (var p in approachList) {
			p.go.SetActive(false);
		}
		//切换后关闭tip
		lblTip.gameObject.SetActive(false);

		RefUniformItem refUniform = RefUniformItem.GetRef(itemInfo.UniformID);
		if(refUniform==null)return;

		//没有获取方式隐藏，显示文本框
		lblTip.gameObject.SetActive(refUniform.ProduceIdList.Count==0);
		if(refUniform.ProduceIdList.Count==0)return;

		// Reuses pooled rows by index, creates rows beyond the pool with AddApproach, and destroys
		// leftovers. For example, 5 pooled rows and 3 routes reuse rows 0..2 and destroy rows
		// 3..4.
		List<ProduceProxy> tempList=new List<ProduceProxy>(approachList);
		approachList.Clear();
		int tg=0;
		int refreshNum=tempList.Count;
		foreach (var paID in refUniform.ProduceIdList) {
			if(refreshNum>tg){
				ProduceProxy proxy=tempList[tg];
				proxy.SetData(paID);
				approachList.Add(proxy);
			}else{
				AddApproach(paID);
			}
			tg++;
		}

		for (int i = tg; i < refreshNum; i++) {
			ProduceProxy proxy=tempList[i];
			NGUITools.Destroy(proxy.go);
		}
	
		approachGrid.repositionNow = true;
		// After the grid lays out, the scroll view snaps back to its start.
		approachGrid.onReposition=delegate {
			scrollView.ResetPosition();
		};
	}

	/// <summary>
	/// Instantiates a route row from the prefab under the grid and adds it to the pool.
	/// </summary>
	public void AddApproach(int produceId){
		GameObject go=NGUITools.AddChild(approachGrid.gameObject,approachPrefab);
		ProduceProxy proxy=new ProduceProxy(go);
		proxy.SetData(produceId);
		approachGrid.repositionNow = true;
		approachList.Add(proxy);
	}

	/// <summary>
	/// With nothing lacking, it checks gold and requests one synthesis. Otherwise it checks that
	/// each shortfall can be covered by merging; if any cannot, it shows a message. If all can, it
	/// sends no request and instead fades the tip in under the slot of the first lacking id
	/// enumerated.
	/// </summary>
	void OnMerge(){
		if(lackList.Count==0){//直接合
			if(Singleton<PlayerInforMgr>.Instance.CheckCurrency(PrizeType.Gold,refRune.CostGold)){
				Singleton<ItemMgr>.Instance.Send_SynthesisRune(refRune.ID,1);
			}
			return;
		}

		int preRuneId = 0;
		foreach (var one in lackList) {
			if(!Singleton<ItemMgr>.Instance.CanMergeRuneEnough(one.Key,one.Value)){
				GameMessage.ShowMessage("GetAllMat");
				//缺少
				return;
			}
			if(preRuneId==0)
				preRuneId=one.Key;
		}

		if(preRuneId==0)return;
		//透明度tween
		foreach (var one in matProxyList) {
			if(one==null)continue;
			if(one.itemData.ItemID==preRuneId){
				lblTip.gameObject.SetActive(true);
				// SetX moves the tip horizontally to the slot's x and keeps its height.
				lblTip.transform.position=lblTip.transform.position.SetX(one.parent.transform.position.x);
				tweenAlpha.ResetToBeginning();
				tweenAlpha.PlayForward();
				return;
			}
		}
	}

	//顶部列表返回上一位
	void OnBackClick(){
		if(topSelectRuneIdList.Count>1){
			TopSelectRune(topSelectRuneIdList[topSelectRuneIdList.Count-2]);
		}else{
			BaseWindowWrapper<RuneItemWindow>.instance.DoClose();
		}
	}

	//合成成功，飞向该符文
	public void MergeSuccessEffect(){
		for (int i = 0; i < matProxyList.Length; i++) {
			if(matProxyList[i].parent.activeSelf){
				matFlyProxyList[i].SetData(matProxyList[i].itemData);
				matFlyProxyList[i].MoveTo(matProxyList[i].parent.transform.position,runProxy.parent.transform.position);
			}
		}

		Launch.Coroutine(BackHandle());
	}

	/// <summary>
	/// After 0.3 seconds it pops one level; unlike OnBackClick, it does nothing at the root.
	/// </summary>
	IEnumerator BackHandle(){
		yield return new WaitForSeconds(0.3f);
		if(topSelectRuneIdList.Count>1){
			TopSelectRune(topSelectRuneIdList[topSelectRuneIdList.Count-2]);
		}
	}
}

/// <summary>
/// One breadcrumb entry; btnSelect is the UIButton on the item's root object.
/// </summary>
public class TopRuneProxy{
	public GameObject go;

	public int runeId;

	public UIButton btnSelect;

	UISprite sptIcon;

	UISprite sptArrow;

	UISprite sptCheckmark;

	public TopRuneProxy(GameObject _go){
		go=_go;
		sptIcon=_go.GetChildControl<UISprite>("Background/Spt_Icon");
		sptArrow=_go.GetChildControl<UISprite>("Spt_Arrow");
		sptCheckmark=_go.GetChildControl<UISprite>("Checkmark");
		btnSelect=_go.GetComponent<UIButton>();
	}

	public void SetData(int _runeId){
		runeId=_runeId;
		RefIcon.SetSprite(sptIcon,ItemMgr.GetItemIconID(PrizeType.Rune,runeId));
	}
	//最后一个显示卡片，其他显示箭头
	public void ShowArrow(bool show){
		sptArrow.gameObject.SetActive(show);
		sptCheckmark.gameObject.SetActive(!show);
	}
}

/// <summary>
/// OnInitUIControlLogic binds the controls once, and OnPreOpen hooks the return key and re-derives
/// the state. The three packet handlers and the rune-count message live from OnOpen to OnClose.
/// </summary>
public class RuneItemWindow : BaseWindowWrapper<RuneItemWindow>
{
	RuneGetWayProxy getWayProxy;

	BagItemGroup itemProxy;

	UIButtonEx btnSure;
	UIButtonEx btnMergeFormula;
	UIButtonEx btnGetWay;
	UIButtonEx btnEquip;

	UILabelEx lblCurNum;
	UILabelEx lblTip;

	UILabelEx lblTipNeedLv;

	UILabelEx lblAttribute;
	
	TweenPosition runeDetailTweenPos;
	TweenAlpha mergeTweenAlpha;
	TweenPosition mergeTweenPos;

	CardInfo cardInfo;
	int selectIndex;

	RuneEquipState curState;

	/// <summary>
	/// Refresh uses the cardInfo kept from an earlier SetData; on the very first open it is null,
	/// so Refresh returns at once.
	/// </summary>
	protected override void OnPreOpen ()
	{
		base.OnPreOpen ();
		EventDelegate.Add(Launch.OnClickReturn,DoClose);

		Refresh();
	}

	protected override void OnPreClose ()
	{
		base.OnPreClose ();
		EventDelegate.Remove(Launch.OnClickReturn,DoClose);
	}

	protected override void OnOpen ()
	{
		base.OnOpen ();
		Singleton<ProtolHandler>.Instance.RegisterHandler(8, 98, OnSynthesisRune,false);

		Singleton<ProtolHandler>.Instance.RegisterHandler(8, 99, OnPutonRune,false);

		Singleton<ProtolHandler>.Instance.RegisterHandler(2,3,OnPlayerMoneyChange,false);

		WinMsg.RegisterMsg(WinMsgType.UpdateRuneCount,OnUpdateRuneCount);

	}

	protected override void OnClose ()
	{
		base.OnClose ();
		WinMsg.UnregisterMsg(WinMsgType.UpdateRuneCount,OnUpdateRuneCount);

		Singleton<ProtolHandler>.Instance.UnregisterHandler(2,3,OnPlayerMoneyChange);

		Singleton<ProtolHandler>.Instance.UnregisterHandler(8, 98, OnSynthesisRune);

		Singleton<ProtolHandler>.Instance.UnregisterHandler(8, 99, OnPutonRune);
	}

	protected override void OnInitUIControlLogic ()
	{
		getWayProxy=new RuneGetWayProxy(uiPrefab.GetChildControl<Transform>("Container_Merge").gameObject);

		btnSure=uiPrefab.GetChildControl<UIButtonEx>("Container_RuneDetial/Btn_Sure");
		btnMergeFormula=uiPrefab.GetChildControl<UIButtonEx>("Container_RuneDetial/Btn_MergeFormula");
		btnGetWay=uiPrefab.GetChildControl<UIButtonEx>("Container_RuneDetial/Btn_GetWay");
		btnEquip=uiPrefab.GetChildControl<UIButtonEx>("Container_RuneDetial/Btn_Equip");

		itemProxy=new BagItemGroup();
		itemProxy.InitGroup(uiPrefab.GetChildControl<Transform>("Container_RuneDetial/Spt_RuneIcon").gameObject);
		lblCurNum=uiPrefab.GetChildControl<UILabelEx>("Container_RuneDetial/Lbl_Num");

		lblTip=uiPrefab.GetChildControl<UILabelEx>("Container_RuneDetial/Lbl_Tip");
		lblTipNeedLv=uiPrefab.GetChildControl<UILabelEx>("Container_RuneDetial/Lbl_TipNeedLv");

		lblAttribute=uiPrefab.GetChildControl<UILabelEx>("Container_RuneDetial/Lbl_Effect");

		runeDetailTweenPos=uiPrefab.GetChildControl<TweenPosition>("Container_RuneDetial");
		mergeTweenPos=uiPrefab.GetChildControl<TweenPosition>("Container_Merge");
		mergeTweenAlpha=uiPrefab.GetChildControl<TweenAlpha>("Container_Merge");

		EventDelegate.Set(btnSure.onClick,DoClose);
		EventDelegate.Set(btnEquip.onClick,OnEquipClick);
		EventDelegate.Add(btnMergeFormula.onClick,OnMergeFormula);
	}

	public void ResetTween(){
		runeDetailTweenPos.ResetToBeginning();
		mergeTweenPos.ResetToBeginning();
		mergeTweenAlpha.ResetToBeginning();
	}

	/// <summary>
	/// Hides every button, then enables them by state. curState is assigned before SetItemData, so
	/// RefreshNum sees the new state: in non-Equip states the equip button appears whenever the
	/// rune is owned. NoRune and CanMerge reset the proxy path to this rune as its root.
	/// </summary>
	public void SetData(RuneEquipState state,RefRune refRune,CardInfo _cardInfo,int _selectIndex,bool _autoClick=false){
		cardInfo=_cardInfo;
		curState=state;
		selectIndex=_selectIndex;

		lblCurNum.enabled=true;
		lblTip.enabled=true;
		lblTipNeedLv.enabled=false;
		btnSure.gameObject.SetActive(false);
		btnMergeFormula.gameObject.SetActive(false);
		btnGetWay.gameObject.SetActive(false);
		btnEquip.gameObject.SetActive(false);

		SetItemData(refRune.ID);

		switch(state){
		case RuneEquipState.NoRune://无符文 获取方式
			if(refRune.CostMaterialList.Count==0){//不能合成 显示获取途径页面
				btnGetWay.gameObject.SetActive(true);
			}else{
				btnMergeFormula.gameObject.SetActive(true);
				// _autoClick swaps the merge-formula button at once for a disabled equip button.
				if(_autoClick){
					OnMergeFormula();
				}
			}
			getWayProxy.ClearData();
			getWayProxy.SelectRune(refRune.ID);
			break;
		case RuneEquipState.NoSet://符文等级太低
		case RuneEquipState.CanSet://可以镶嵌
			break;
		case RuneEquipState.CanMerge://合成方程式
			btnMergeFormula.gameObject.SetActive(true);
			getWayProxy.ClearData();
			getWayProxy.SelectRune(refRune.ID);
			if(_autoClick){
				OnMergeFormula();
			}
			break;
		// RefreshNum returned early for Equip, so here only the confirm button is visible.
		case RuneEquipState.Equip://镶嵌
			lblCurNum.enabled=false;
			btnSure.gameObject.SetActive(true);
			break;
		}

		RefreshAttribute();
	}

	/// <summary>
	/// When the hero level is below the rune's requirement, it replaces the general tip with the
	/// required level.
	/// </summary>
	void RefreshTip(){
		int needLv = RefRune.GetNeedLv(itemProxy.itemData.ItemID);
		if(cardInfo.level<needLv){
			lblTip.enabled=false;
			lblTipNeedLv.enabled=true;
			lblTipNeedLv.text=string.Format(GameMessage.GetLang("NeedHeroLv"),needLv);
		}else{
			lblTip.enabled=true;
		}
	}

	void SetItemData(int runeId){
		int runeCount=Singleton<ItemMgr>.Instance.GetRuneCount(runeId);
		RewardStruct reward = new RewardStruct (PrizeType.Rune,runeId,runeCount);
		
		itemProxy.SetData(reward);
		itemProxy.SetName(Singleton<GeneralDefine>.Instance.GetRuneQualityColor(reward.quality)+itemProxy.itemData.itemName+"[-]");
		RefreshNum();
		RefreshTip();
	}

	/// <summary>
	/// Checks the level again, then sends the card's sId, the rune id and the chosen slot index.
	/// </summary>
	void OnEquipClick(){
		int needLv = RefRune.GetNeedLv(itemProxy.itemData.ItemID);
		if(this.cardInfo.level<needLv){
			GameMessage.ShowMessage("NeedHeroLv",needLv);
		}else{
			Singleton<ItemMgr>.Instance.Send_PutonRune(this.cardInfo.sId,itemProxy.itemData.ItemID,selectIndex);
		}
	}

	void OnMergeFormula(){
		btnMergeFormula.gameObject.SetActive(false);
		btnEquip.gameObject.SetActive(true);
		btnEquip.enabled=false;
	}

	/// <summary>
	/// Builds one line per attribute, with the name in one colour and "+value" in green; lines are
	/// joined with CRLF and no newline follows the last. AttributeValue is treated as a list
	/// parallel to AttributeType.
	/// </summary>
	void RefreshAttribute(){
		RefRune refRune=RefRune.GetRef(itemProxy.itemData.ItemID);
		if(refRune==null)return;

		int attributeNum = refRune.AttributeType.Count;
		string strAttribute=string.Empty;
		for (int i = 0; i < attributeNum; i++) {
			BuffType type=refRune.AttributeType[i];
			int value=refRune.AttributeValue[i];
			strAttribute+="[fff3da]"+ItemMgr.GetAttributeName(type)+"[-]";
			strAttribute+="[00ff36]"+"+"+ItemMgr.GetRuneAttributeValue(type,value)+"[-]";
			if(i!=attributeNum-1){
				strAttribute+="\r\n";
			}
		}
		lblAttribute.text=strAttribute;
	}

	/// <summary>
	/// The count shows red at zero and yellow otherwise. Outside Equip, the equip button is shown
	/// and enabled only when the count is above zero.
	/// </summary>
	void RefreshNum(){
		string color=itemProxy.itemData.count==0?Singleton<GeneralDefine>.Instance.RedColor:Singleton<GeneralDefine>.Instance.YellowColor;
		lblCurNum.text=string.Format(GameMessage.GetLang("OwnNumbers"),color+itemProxy.itemData.count+"[-]");

		if(curState==RuneEquipState.Equip)return;
		btnEquip.enabled=itemProxy.itemData.count==0?false:true;
		btnEquip.gameObject.SetActive(itemProxy.itemData.count==0?false:true);
	}

	/// <summary>
	/// Only a success result plays the fly effect and step back; any other result is ignored.
	/// </summary>
	void OnSynthesisRune(RenreVio.NetworkPacket _msg){
		var msgData =_msg.GetPacketData<c2g.S_SynthesisRune.data>() ;

		//合成成功后 选中得到的符文
		if(msgData.res == core.ProtoEnum.GeneralErrorResult.GENERAL_SUCCESS){			
			getWayProxy.MergeSuccessEffect();
		}
	}

	/// <summary>
	/// On success it lists the rune's attributes as fade tips and closes the window.
	/// </summary>
	void OnPutonRune(RenreVio.NetworkPacket _msg){
		var msgData =_msg.GetPacketData<c2g.S_PutonRune.data>() ;
		if(msgData.success){
			RefRune refRune=RefRune.GetRef(itemProxy.itemData.ItemID);
			if(refRune==null)return;
			int attributeNum = refRune.AttributeType.Count;
			string [] info=new string[attributeNum];
			for (int i = 0; i < attributeNum; i++) {
				BuffType type=refRune.AttributeType[i];
				int value=refRune.AttributeValue[i];
				info[i]=ItemMgr.GetAttributeName(type)+"+"+ItemMgr.GetRuneAttributeValue(type,value);
			}

			BaseWindowWrapper<CenterTipsWindow>.instance.AddFadeTips(Color.white,info);

			DoClose();
		}else{
			GameMessage.ShowMessage("EquipRuneFail");
		}
	}

	void OnUpdateRuneCount(object[] objs){
		// The first message argument is the rune id. The detail is refreshed only for the
		// displayed rune, and RefreshData further ignores it unless the proxy is showing that same
		// rune.
		int runeId=(int)objs[0];
		if(itemProxy.itemData.ItemID==runeId){
			//刷新当前符文信息
			SetItemData(runeId);
			//刷新右侧获取途径数据
			getWayProxy.RefreshData(itemProxy.itemData);
		}
		//如果该符文是顶部列表选择的最后一个 ，则刷新下半部分
		if(getWayProxy.finalSelectRuneId==runeId){
			// Reselecting the last breadcrumb keeps the path unchanged and reloads the panels with
			// the fresh count.
			getWayProxy.TopSelectRune(getWayProxy.finalSelectRuneId);
		}
	}

	/// <summary>
	/// Owning the rune takes precedence over being able to merge it; for example, owning 0 with
	/// merging possible gives CanMerge. The Equip state is never recomputed. After SetData, the
	/// last breadcrumb is reloaded.
	/// </summary>
	void Refresh(){
		if(cardInfo==null)return;
		if(curState==RuneEquipState.Equip)return;
		RefRune refRune=RefRune.GetRef(itemProxy.itemData.ItemID);
		if(refRune==null)return;
		bool haveRune = Singleton<ItemMgr>.Instance.GetRuneCount(itemProxy.itemData.ItemID)>0;
		bool canMerge=Singleton<ItemMgr>.Instance.CanMergeRuneEnough(itemProxy.itemData.ItemID,1);
		if(haveRune){
			if(cardInfo.level<refRune.NeedLevel){
				curState=RuneEquipState.NoSet;
			}else{
				curState=RuneEquipState.CanSet;
			}
		}else if(canMerge){
			curState=RuneEquipState.CanMerge;
		}else{
			curState=RuneEquipState.NoRune;
		}
		SetData(curState,refRune,cardInfo,selectIndex,true);

		getWayProxy.TopSelectRune(getWayProxy.finalSelectRuneId);
	}

	void OnPlayerMoneyChange(RenreVio.NetworkPacket _msg){
		getWayProxy.RefreshCostGold();
	}
}
