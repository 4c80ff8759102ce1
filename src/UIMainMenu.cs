/*
 * Acts as the main in-game menu: it opens one sub-page at a time, such as character, inventory,
 * shop, trade or combat, and decides whether the top menu bar and the in-game HUD are shown for
 * that page. Each public Open or SetShortCut method funnels into SetMenuPage. SetMenuPage builds a
 * sub-panel from its prefab the first time it is needed, caches it in a field and reactivates it
 * on later opens. It also records the page in a history list that SetMenuBack pops.
 * CurrActiveMenuType is written last in SetMenuPage, so a request for the page already shown is
 * ignored. Ranking opens only after the server's rank reply arrives through the broadcast listener
 * registered in OnEnable.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class UIMainMenu : UIObj {

	/// <summary>
	/// Filled by setMenuLabel with message-table text, one entry per menu button.
	/// </summary>
	public UILabel[]				MenuLabels;

	//LastRecentlyMenuOpenType : 가장 최근에 열었던 메뉴 타입에 따라 Back 버튼을 처리하기 위해서...
	public UtilitySetting.eMainMenu_TYPE CurrActiveMenuType { get; private set; }
	/// <summary>
	/// Created lazily by loadTopMenu the first time a page needs it, and stays null if that prefab
	/// fails to load; every use is null-checked.
	/// </summary>
	public UITopMenu TopMenuUI { get ; private set; }

	/// <summary>
	/// Every toggle is switched off at the start of each SetMenuPage call, before the new page
	/// opens.
	/// </summary>
	public List<UIToggle>			ListToggles = new List<UIToggle>();
	
	//UIObj : 각 UI Object 정보...
	private UICharacterPanel		uiCharPanel;
	private UIInven					uiInvenPanel;
	private UISkill					uiSkillPanel;
	private UIFriends				uiFriendPanel;
	private UIParty					uiPartyPanel;
	private UIRank_New				uiRankingPanel;
	private UIGuild_New				uiGuildPanel;
	private UIShop					uiShopPanel;
	/// <summary>
	/// The market page is not built by addUIPanelLists: openMarketPanel creates it, calls Init and
	/// OpenPage, and deActiveUIobjContents closes it with ClosePage.
	/// </summary>
	private UIMarketPage			uiMarketPage;
	private UIOption				uiOptionPanel;
	private UIQuest					uiQuestListPanel;
	private UIMap					uiMinimapPanel;
	private UITrade					uiTradePanel;
	private UICombat				uiCombat;
	private UIEventPage				uiEventpage;
	private UIItemExchange			uiItemExchange;
	private UI_Popup_Raid_Auction   uiRaidAuction;
	private UICostumeCombine		uiCostumeCombine;
	/// <summary>
	/// History of opened page indices, used as a stack by SetMenuBack; addOpenMenuListIndex keeps
	/// it free of duplicates and of _MAX, and deActiveUIobjContents empties it.
	/// </summary>
	private List<int>				openMenuIndexLists;

	//Enter Combat Mode
	private E_COMBAT_TYPE			combatType = E_COMBAT_TYPE.LEVEL_COMBAT;

	public void OpenTradeInven()
	{
		SetMenuPage((int)UtilitySetting.eMainMenu_TYPE.eTradeInven);
	}

	public void OpenCombat(int type)
	{
		SetMenuPage((int)UtilitySetting.eMainMenu_TYPE.eCombat);
	}

	public void OpenRaidAuction()
	{
		SetMenuPage((int)UtilitySetting.eMainMenu_TYPE.eRaidAuction);
	}

	/// <summary>
	/// SetMenuPage's eMiniMap branch ends by showing the top menu, so it is hidden again here after
	/// that call returns.
	/// </summary>
	public void SetMinimapOpen(){
		SetMenuPage((int)UtilitySetting.eMainMenu_TYPE.eMiniMap);
		
		if(null != TopMenuUI){
			TopMenuUI.Setactivate(false);
		}
	}

	/// <summary>
	/// eNONE shows this menu object itself, hides every sub-panel and leaves the history holding
	/// only eNONE.
	/// </summary>
	public void SetMenuOpen() {
		SetMenuPage((int)UtilitySetting.eMainMenu_TYPE.eNONE);
	}

	/// <summary>
	/// _MAX closes everything; if the menu is already in the _MAX state, SetMenuPage returns at
	/// once and nothing happens.
	/// </summary>
	public void SetMenuClose() {
		SetMenuPage((int)UtilitySetting.eMainMenu_TYPE._MAX);
	}
	
	/// <summary>
	/// The shortcut openers show the top menu first and pass isShortcut 1 so the top menu can label
	/// the page as a shortcut; the quest-list shortcut below passes the default 0 instead.
	/// </summary>
	public void SetShortCutSkillMenuOpen() {
		if(null != TopMenuUI){
			TopMenuUI.Setactivate(true);
		}
		SetMenuPage((int)UtilitySetting.eMainMenu_TYPE.eSkill,1);
	}

	public void SetShortCutQuestListMenuOpen() {
		if(null != TopMenuUI){
			TopMenuUI.Setactivate(true);
		}
		SetMenuPage((int)UtilitySetting.eMainMenu_TYPE.eQuestList);
	}

	public void SetShortCutCharacterMenuOpen() {
		if(null != TopMenuUI){
			TopMenuUI.Setactivate(true);
		}
		SetMenuPage((int)UtilitySetting.eMainMenu_TYPE.eCharacter,1);
	}

	public void SetShortCutInventoryMenuOpen() {
		if(null != TopMenuUI){
			TopMenuUI.Setactivate(true);
		}
		SetMenuPage((int)UtilitySetting.eMainMenu_TYPE.eInven,1);
	}

	public void SetShortCutShopMenuOpen() {
		if(null != TopMenuUI){
			TopMenuUI.Setactivate(true);
		}
		SetMenuPage((int)UtilitySetting.eMainMenu_TYPE.eShop,1);
	}

	/// <summary>
	/// Popping the current page and reopening the one below it relies on SetMenuPage not re-adding
	/// an index already in the list: with history [eNONE, eCharacter, eInven], Back removes eInven
	/// and opens eCharacter, leaving [eNONE, eCharacter].
	/// </summary>
	public void SetMenuBack() {
		if ( openMenuIndexLists == null || openMenuIndexLists.Count <= 0 ) {
			return;
		}
		
		openMenuIndexLists.RemoveAt(openMenuIndexLists.Count-1);
		
		// An emptied history means the first page was closed, so the whole menu closes through
		// _MAX, which also clears the list.
		if(openMenuIndexLists.Count <= 0){
			SetMenuPage((int)UtilitySetting.eMainMenu_TYPE._MAX);
		}else {
			SetMenuPage(openMenuIndexLists[openMenuIndexLists.Count-1]);
		}
		if(null != UIInGame.Instance){
			// The warp button state is refreshed only outside zone numbers 80 through 85
			// inclusive.
			if(S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER < 80 || S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER > 85)
				UIInGame.Instance.IsShowWarpBtnActive();
		}

		//Set Joystick Control...
		if(null != UIInGame.Instance){
			UIInGame.Instance.ResetInGameMainUI();
		}
	}

	//PageIndex : 열고자 하는 페이지 정보...
	//isShortcut : 0(NONE), 1(Shortuct), -1(MainMenu)
	public void SetMenuPage(int pageIndex, int isShortcut = 0) {

		// CurrActiveMenuType still holds the previous page here because it is assigned only at the
		// end, so reopening the current page does nothing, including no sound and no toggle reset.
		if ( CurrActiveMenuType == (UtilitySetting.eMainMenu_TYPE)pageIndex ) {
			return;
		}

		// Toggles are cleared and this menu object is hidden before the page switch; only the
		// eNONE branch shows it again.
		resetToggleValue();
		Setactivate(false);
		S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(3);
		switch( (UtilitySetting.eMainMenu_TYPE)pageIndex ) {
		case UtilitySetting.eMainMenu_TYPE.eNONE:
			Setactivate(true);
			deActiveUIobjContents();
			
			if(null != UIInGame.Instance){
				UIInGame.Instance.SetOpenInGameMainUI();
			}

			break;
		case UtilitySetting.eMainMenu_TYPE.eCharacter:
			//Move Control Reset...
			if(null != UIInGame.Instance){
				UIInGame.Instance.MoveControl.Reset();
			}

			openCharacterPanel();
			break;
		case UtilitySetting.eMainMenu_TYPE.eInven:
			//Move Control Reset...
			if(null != UIInGame.Instance){
				UIInGame.Instance.MoveControl.Reset();
			}

			openInvenPanel();
			break;
		case UtilitySetting.eMainMenu_TYPE.eSkill:
			//Move Control Reset...
			if(null != UIInGame.Instance){
				UIInGame.Instance.MoveControl.Reset();
			}

			openSkillPanel();
			break;
		case UtilitySetting.eMainMenu_TYPE.eFriends:
			//Move Control Reset...
			if(null != UIInGame.Instance){
				UIInGame.Instance.MoveControl.Reset();
			}
			
			openFriendListPanel();
			break;
		case UtilitySetting.eMainMenu_TYPE.eParty:
			//Move Control Reset...
			if(null != UIInGame.Instance){
				UIInGame.Instance.MoveControl.Reset();
			}

			openPartyPanel();
			break;
		case UtilitySetting.eMainMenu_TYPE.eRanking:
			//Move Control Reset...
			if(null != UIInGame.Instance){
				UIInGame.Instance.MoveControl.Reset();
			}

			openRankingPanel();
			break;
		case UtilitySetting.eMainMenu_TYPE.eGuild:
			//Move Control Reset...
			if(null != UIInGame.Instance){
				UIInGame.Instance.MoveControl.Reset();
			}

			openGuildPanel();
			break;
		case UtilitySetting.eMainMenu_TYPE.eShop:
			//Move Control Reset...
			if(null != UIInGame.Instance){
				UIInGame.Instance.MoveControl.Reset();
			}

			openShopPanel();
			break;
		// This branch opens nothing: OpenMarketPage and OpenMarketPage_MainMenu build and open the
		// market page themselves before calling here.
		case UtilitySetting.eMainMenu_TYPE.eMarket:
			//Move Control Reset...
			if(null != UIInGame.Instance){
				UIInGame.Instance.MoveControl.Reset();
			}
			break;
		case UtilitySetting.eMainMenu_TYPE.eSystemOption:
			//Move Control Reset...
			if(null != UIInGame.Instance){
				UIInGame.Instance.MoveControl.Reset();
			}

			openOptionPanel();
			break;
		case UtilitySetting.eMainMenu_TYPE.eQuestList:
			openUIQuestList();
			break;
		case UtilitySetting.eMainMenu_TYPE.eMiniMap:
			if(null != TopMenuUI){
				TopMenuUI.Setactivate(true);
			}
			
			openUIMinimap();
			break;
		case UtilitySetting.eMainMenu_TYPE.eTradeInven:
			//Move Control Reset...
			if(null != UIInGame.Instance){
				UIInGame.Instance.MoveControl.Reset();
			}
			// Clearing the history before the page index is recorded leaves eTradeInven as the
			// only entry, so Back from trade closes the menu; isShortcut is then forced to -1 for
			// the top-menu label.
			deActiveUIobjContents();
			openUITradeInven();
			//Must be Click Reset...
			isShortcut = -1;
			break;
		case UtilitySetting.eMainMenu_TYPE.eCombat:
			openUICombat();
			break;
		case UtilitySetting.eMainMenu_TYPE.eEventPage:
			//Move Control Reset...
			if(null != UIInGame.Instance){
				UIInGame.Instance.MoveControl.Reset();
			}
			openEventTextPanel();
			break;
		case UtilitySetting.eMainMenu_TYPE.eRaidCombine:
			//Move Control Reset...
			if(null != UIInGame.Instance){
				UIInGame.Instance.MoveControl.Reset();
			}
			openItemExchange();
			break;
        case UtilitySetting.eMainMenu_TYPE.eRaidAuction:
            openUIRaidAuction();
            break;
		case UtilitySetting.eMainMenu_TYPE.eCombineCostume:
			openUICombineCostume();
			break;
		// Any index not listed above also falls here and is treated like a full close.
		case UtilitySetting.eMainMenu_TYPE._MAX:
		default:
			if(null != UIInGame.Instance){
				UIInGame.Instance.SetOpenInGameMainUI();
			}

			if(null != TopMenuUI){
				TopMenuUI.Setactivate(false);
			}
			resetToggleValue();
			deActiveUIobjContents();
			setactivate(false);
			break;
		}

		//열었던 메뉴를 보관하자...
		addOpenMenuListIndex(pageIndex);

		// This block runs after the page-specific branch and sets the final visibility: trade,
		// friends and minimap show both the top menu and the HUD; combat and raid auction show the
		// HUD only; every other page except eNONE and _MAX shows the top menu and hides the HUD.
		if( (UtilitySetting.eMainMenu_TYPE)pageIndex == UtilitySetting.eMainMenu_TYPE.eTradeInven 
		    || (UtilitySetting.eMainMenu_TYPE)pageIndex == UtilitySetting.eMainMenu_TYPE.eFriends
		    || (UtilitySetting.eMainMenu_TYPE)pageIndex == UtilitySetting.eMainMenu_TYPE.eMiniMap
		    ){
			if ( null == TopMenuUI ) {
				loadTopMenu();
			} else {
				TopMenuUI.Setactivate(true);
			}
			
			if(UIInGame.Instance != null){
				UIInGame.Instance.Setactivate(true);
			}
		}
		//For Combat
		else if( (UtilitySetting.eMainMenu_TYPE)pageIndex == UtilitySetting.eMainMenu_TYPE.eCombat 
		        || (UtilitySetting.eMainMenu_TYPE)pageIndex == UtilitySetting.eMainMenu_TYPE.eRaidAuction)
		{
			if(null != TopMenuUI){
				TopMenuUI.Setactivate(false);
			}
			
			if(UIInGame.Instance != null){
				UIInGame.Instance.Setactivate(true);
			}
		}
		else if( (UtilitySetting.eMainMenu_TYPE)pageIndex == UtilitySetting.eMainMenu_TYPE._MAX ||
		        (UtilitySetting.eMainMenu_TYPE)pageIndex == UtilitySetting.eMainMenu_TYPE.eNONE ){
			// For eNONE and _MAX the HUD is re-shown only when a top menu exists, because this
			// check wraps both calls.
			if(null != TopMenuUI){
				if( UIInGame.Instance != null ){
					UIInGame.Instance.Setactivate(true);
				}
				TopMenuUI.Setactivate(false);
			}
		}else{
			if ( null == TopMenuUI ) {
				loadTopMenu();
			} else {
				TopMenuUI.Setactivate(true);
			}
			
			if(UIInGame.Instance != null){
				UIInGame.Instance.Setactivate(false);
			}
		}
		
		//Top Menu Label Change...
		if(null != TopMenuUI){
			// isShortcut reaches the top menu only here, after any override made in the switch
			// above.
			TopMenuUI.SetMenuNameLabel(pageIndex, isShortcut);
		}

		// Assigned last so that the guard at the top of the next call compares against the page
		// that is actually open.
		CurrActiveMenuType = (UtilitySetting.eMainMenu_TYPE)pageIndex;
	}

	public void OpenCharacterPage() {
		SetMenuPage((int)UtilitySetting.eMainMenu_TYPE.eCharacter);
	}

	/// <summary>
	/// The `as` cast leaves uiCharPanel null when the object is not a UICharacterPanel, but the
	/// object is still registered with UIController either way.
	/// </summary>
	public void AddLoadCharacterPanel(UIObj uiObj){
		uiCharPanel = uiObj as UICharacterPanel;

		//Panel Open...
		if ( null != UIController.Instance ) {
			UIController.Instance.AddCurrentSceneUIPrefabs(uiObj);
		}
	}

	public void OpenInvenPage() {
		SetMenuPage((int)UtilitySetting.eMainMenu_TYPE.eInven);
	}

	public void OpenSkillPage() {
		SetMenuPage((int)UtilitySetting.eMainMenu_TYPE.eSkill);
	}

	public void OpenFriendListPage() {
		SetMenuPage((int)UtilitySetting.eMainMenu_TYPE.eFriends);
	}

	public void OpenPartyPage() {
		SetMenuPage((int)UtilitySetting.eMainMenu_TYPE.eParty);
	}

	/// <summary>
	/// Only sends the rank request; the page is opened later by Server_R_RankInfoOK when the reply
	/// arrives, and nothing opens if the request cannot be sent.
	/// </summary>
	public void OpenRankingPage() {
		//Data...
		if(S02_NETWORK_OBJECT.Instance.T_DEMAND_RANK_INFO() == false){
			// Shows a fixed message asking the player to try again later when the request fails.
			S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1("순위 정보를 받아오는데 실패했습니다. 잠시 후 다시 시도해주세요.");
			return;
		}
	}

	public void OpenGuildPage() {
		SetMenuPage((int)UtilitySetting.eMainMenu_TYPE.eGuild);
	}

	public void OpenShopPage() {
		SetMenuPage((int)UtilitySetting.eMainMenu_TYPE.eShop);
	}

	//마켓오픈..
	public void OpenMarketPage(MARKET_OPENTYPE type = MARKET_OPENTYPE.MAINMENU) {
		// The market is opened with the requested type before SetMenuPage, so a new open type
		// still takes effect when the current page is already eMarket and SetMenuPage returns
		// early.
		openMarketPanel(type);

		//Top UI Set Activate false...
		if ( null != UIInGame.Instance ) {
			UIInGame.Instance.Setactivate(false);
		}

		SetMenuPage((int)UtilitySetting.eMainMenu_TYPE.eMarket);
	}

	/// <summary>
	/// Same steps as OpenMarketPage with the MAINMENU type fixed, exposed without parameters.
	/// </summary>
	public void OpenMarketPage_MainMenu() {
		openMarketPanel(MARKET_OPENTYPE.MAINMENU);
		
		//Top UI Set Activate false...
		if ( null != UIInGame.Instance ) {
			UIInGame.Instance.Setactivate(false);
		}
		
		SetMenuPage((int)UtilitySetting.eMainMenu_TYPE.eMarket);
	}
	
	public void OpenSystemOptionPage() {
		SetMenuPage((int)UtilitySetting.eMainMenu_TYPE.eSystemOption);
	}

	public void OpenEventTextPage() {
		SetMenuPage((int)UtilitySetting.eMainMenu_TYPE.eEventPage);
	}

	public void OpenRaidCombine() {
		SetMenuPage((int)UtilitySetting.eMainMenu_TYPE.eRaidCombine);
	}

	public void OpenCombineCostumeUI() {
		SetMenuPage((int)UtilitySetting.eMainMenu_TYPE.eCombineCostume);
	}
	
	/// <summary>
	/// A toggle that is on shows its sprite at full white; a toggle that is off tints it to the
	/// gray-brown Color32 value.
	/// </summary>
	public void OnValueChange(UISprite sprite) {
		UIToggle toggle = sprite.GetComponent<UIToggle>();
		
		if(toggle.value == true){
			sprite.color = new Color32(0xff,0xff,0xff,0xff);
		}else {
			sprite.color = new Color32(0x89,0x82,0x7A,0xff);
		}
	}


	/// <summary>
	/// Destroying the object also makes Unity call OnDisable, which removes the rank-info listener.
	/// </summary>
	public void CloseMainMenu() {
		Destroy(gameObject);
	}


	/// <summary>
	/// The stored type is applied through SetType each time the combat panel opens, so it must be
	/// set before OpenCombat to affect that opening.
	/// </summary>
	public void SetUICombatType ( E_COMBAT_TYPE type )
	{
		combatType = type;
	}

	#region Default UIObj Function

	/// <summary>
	/// reset runs before base.Initialize, so the current page is _MAX and the history is empty from
	/// the start.
	/// </summary>
	public override void Initialize (int depth)
	{
		setData(UtilitySetting.E_SCENE_TYPE.PLAY, gameObject);
		reset();

		base.Initialize (depth);
	}

	public override void DeInitialize ()
	{
		base.DeInitialize ();
	}

	public override void ActivateUI ()
	{
		base.ActivateUI ();
	}

	public override void DeActivateUI ()
	{
		base.DeActivateUI ();
	}

	#endregion
	// ============================================================================ //
	//							Private Method of Class...
	// ============================================================================ //
	#region Private Method of Class...

	private void deActiveUIobjContents() {
		//Character Panel...
		if( null != uiCharPanel ) {
			uiCharPanel.DeActivateUI();
		}
		//Inven Panel...
		if( null != uiInvenPanel ) {
			uiInvenPanel.DeActivateUI();
		}

		//FriendList Panel...
		if( null != uiFriendPanel ) {
			uiFriendPanel.DeActivateUI();
		}

		//Party Panel...
		if( null != uiPartyPanel ) {
			uiPartyPanel.DeActivateUI();
		}

		//Ranking Panel...
		if( null != uiRankingPanel ) {
			uiRankingPanel.DeActivateUI();
		}

		//Guild Panel...
		if( null != uiGuildPanel ) {
			uiGuildPanel.DeActivateUI();
		}

		//Shop Panel...
		if( null != uiShopPanel ) {
			uiShopPanel.DeActivateUI();
		}

		//market Panel...
		if( null != uiMarketPage ) {
			// The market page is closed through its own ClosePage rather than DeActivateUI.
			uiMarketPage.ClosePage();
		}

		//OpPanel...
		if( null != uiOptionPanel ) {
			uiOptionPanel.DeActivateUI();
		}

		//QuestList Panel...
		if( null != uiQuestListPanel ){
			uiQuestListPanel.DeActivateUI();
		}

		//Minimap...
		if( null != uiMinimapPanel ){
			uiMinimapPanel.DeActivateUI();
		}
		
		//Trade Inventory...
		if( null != uiTradePanel ){
			uiTradePanel.DeActivateUI();
		}

		//Event Page...
		if( null != uiEventpage ){
			uiEventpage.DeActivateUI();
		}

		//Item Exchange...
		if( null != uiItemExchange ){
			uiItemExchange.DeActivateUI();
		}

		//Costume Combine...
		if( null != uiCostumeCombine )
		{
			uiCostumeCombine.DeActivateUI();
		}

		// Hiding every panel also empties the history, which is why eNONE, eTradeInven and _MAX
		// each restart the Back stack.
		if(null != openMenuIndexLists){
			openMenuIndexLists.Clear();
		}
	}

	/// <summary>
	/// Called at the start of SetMenuPage and again in its close branch, so after any page change
	/// no menu tab is left selected.
	/// </summary>
	private void resetToggleValue() {
		for(int i=0; i<ListToggles.Count; i++){
			ListToggles[i].Set(false, true);
		}
	}

	//Open Character Panel...
	private void openCharacterPanel() {
		// Each open method follows the same pattern: reactivate the cached panel if one exists,
		// otherwise load the prefab by name and let addUIPanelLists cache, initialize, activate
		// and register it.
		if(null != uiCharPanel){
			uiCharPanel.ActivateUI();
		}else {
			addUIPanelLists(UtilitySetting.eMainMenu_TYPE.eCharacter, loadPanelObj("UICharacter_new"));
		}
	}

	//Open Inventory...
	private void openInvenPanel() {
		if(null != uiInvenPanel){
			uiInvenPanel.ActivateUI();
		}else {
			addUIPanelLists(UtilitySetting.eMainMenu_TYPE.eInven, loadPanelObj("UIInven"));
		}
	}

	//Open Skill...
	private void openSkillPanel() {
	}

	//Open Friend List...
	private void openFriendListPanel() {
		if(null != uiFriendPanel){
			uiFriendPanel.ActivateUI();
		}else {
			addUIPanelLists(UtilitySetting.eMainMenu_TYPE.eFriends, loadPanelObj("UIFriends"));
		}
	}

	//Open Party...
	private void openPartyPanel() {
		if(null != uiPartyPanel){
			uiPartyPanel.ActivateUI();
		}else {
			addUIPanelLists(UtilitySetting.eMainMenu_TYPE.eParty, loadPanelObj("UIParty"));
		}
	}

	//Open Ranking...
	private void openRankingPanel() {
		if(null != uiRankingPanel){
			uiRankingPanel.ActivateUI();
		}else {
			addUIPanelLists(UtilitySetting.eMainMenu_TYPE.eRanking, loadPanelObj("UI_Rank"));
		}
	}

	//Open Guild...
	private void openGuildPanel() {
		if(null != uiGuildPanel){
			uiGuildPanel.ActivateUI();
		}else {
			addUIPanelLists(UtilitySetting.eMainMenu_TYPE.eGuild, loadPanelObj("UI_Guild_New"));
		}
	}
	
	//Open Shop...
	private void openShopPanel() {
		if(null != uiShopPanel){
			uiShopPanel.ActivateUI();
		}else {
			addUIPanelLists(UtilitySetting.eMainMenu_TYPE.eShop, loadPanelObj("UIShop"));
		}
	}

	//Open market Panel...
	private void openMarketPanel(MARKET_OPENTYPE openType) {
		if(null != uiMarketPage){
			uiMarketPage.OpenPage(openType);
		}else {
			// If the prefab fails to load, uiMarketPage stays null and the next call tries the
			// load again.
			var _objPage = loadPanelObj("UIMarket_New");
			
			if(null != _objPage){
				uiMarketPage = _objPage.GetComponent<UIMarketPage>();
				uiMarketPage.Init();
				uiMarketPage.OpenPage(openType);
			}
		}
	}

	//Open Combat Panel...
	private void openUICombat() {
		// The top menu is hidden here, and SetMenuPage's combat branch keeps it hidden afterward.
		if(null != TopMenuUI){
			TopMenuUI.Setactivate(false);
		}

		if(null != uiCombat){
			// The stored combat type is pushed before activation on reuse, matching the order used
			// at first load in addUIPanelLists.
			uiCombat.SetType(combatType);
			uiCombat.ActivateUI();
		}else {
			addUIPanelLists(UtilitySetting.eMainMenu_TYPE.eCombat, loadPanelObj("UICombat"));
		}
	}

	//Open Raid Auction Panel...
	private void openUIRaidAuction() {
		if(null != uiRaidAuction){
			uiRaidAuction.ActivateUI();
		}else {
			// The prefab name depends on the loading mode: a bare name in asset-bundle mode, a
			// path under the Raid folder otherwise.
			var uiPrefabPath = string.Empty;
			if(AssetBundleManager.Instance.ASSETBUNDLE_MODE){
				uiPrefabPath = "UI_Popup_Raid_Auction";
			}else {
				uiPrefabPath = "Raid/UI_Popup_Raid_Auction";
			}
			
			addUIPanelLists(UtilitySetting.eMainMenu_TYPE.eRaidAuction, loadPanelObj(uiPrefabPath));
		}
	}

	//Open Trade Panel...
	private void openUITradeInven()
	{
		// This hide is later overridden by SetMenuPage, whose trade branch shows the top menu
		// again after the switch.
		if( null != TopMenuUI )
		{
			TopMenuUI.Setactivate( false );
		}

		if( null != uiTradePanel )
		{
			uiTradePanel.ActivateUI();
		}
		else 
		{
			addUIPanelLists(UtilitySetting.eMainMenu_TYPE.eTradeInven, loadPanelObj("UITrade"));
		}
	}
	
	//Open Option Panel...
	private void openOptionPanel() {
		if(null != uiOptionPanel){
			uiOptionPanel.ActivateUI();
		}else {
			addUIPanelLists(UtilitySetting.eMainMenu_TYPE.eSystemOption, loadPanelObj("UIOption"));
		}
	}

	private void openUIQuestList(){
		if(null != uiQuestListPanel){
			uiQuestListPanel.ActivateUI();
		}else {
			addUIPanelLists(UtilitySetting.eMainMenu_TYPE.eQuestList, loadPanelObj("UIQuest"));
		}
	}


	private void openUIMinimap(){
		// As with trade, SetMenuPage shows the top menu again after this, and SetMinimapOpen hides
		// it once more.
		if(null != TopMenuUI){
			TopMenuUI.Setactivate(false);
		}

		if(null != uiMinimapPanel){
			uiMinimapPanel.ActivateUI();
		}else {
			addUIPanelLists(UtilitySetting.eMainMenu_TYPE.eMiniMap, loadPanelObj("UIMap"));
		}
	}

	private void openEventTextPanel() {
		if(null != uiEventpage){
			uiEventpage.ActivateUI();
		}else {
			addUIPanelLists(UtilitySetting.eMainMenu_TYPE.eEventPage, loadPanelObj("UIEvent_Text"));
		}
	}

	private void openItemExchange() {
		if(null != uiItemExchange){
			uiItemExchange.ActivateUI();
		}else {
			addUIPanelLists(UtilitySetting.eMainMenu_TYPE.eRaidCombine, loadPanelObj("UIItemExchange"));
		}
	}

	private void openUICombineCostume() {
		if( null != uiCostumeCombine )
		{
			uiCostumeCombine.ActivateUI();
		}
		else
		{
			addUIPanelLists( UtilitySetting.eMainMenu_TYPE.eCombineCostume, loadPanelObj( "Costume_recipe" ) );
		}
	}
	/// <summary>
	/// A null GameObject from a failed prefab load is ignored, so the cache field stays null and
	/// the next open tries loading again.
	/// </summary>
	private void addUIPanelLists ( UtilitySetting.eMainMenu_TYPE type, GameObject go ) {
		if(null == go){
			return;
		}

		//Reset Move Controller...
		if( type != UtilitySetting.eMainMenu_TYPE.eMiniMap && null != MoveController.Instance){
			MoveController.Instance.Reset();
		}

		UIObj uiObj = null;
		switch(type){
		case UtilitySetting.eMainMenu_TYPE.eCharacter:
			uiCharPanel = go.GetComponent<UICharacterPanel>();
			// Each panel is initialized with the depth of its own UIPanel component and then
			// activated, so a freshly loaded panel is visible at once.
			uiCharPanel.Initialize(uiCharPanel.GetComponent<UIPanel>().depth);
			uiCharPanel.ActivateUI();
			uiObj = uiCharPanel;
			break;
		case UtilitySetting.eMainMenu_TYPE.eInven:
			uiInvenPanel = go.GetComponent<UIInven>();
			uiInvenPanel.Initialize(uiInvenPanel.GetComponent<UIPanel>().depth);
			uiInvenPanel.ActivateUI();
			uiObj = uiInvenPanel;
			break;
		case UtilitySetting.eMainMenu_TYPE.eFriends:
			uiFriendPanel = go.GetComponent<UIFriends>();
			uiFriendPanel.Initialize(uiFriendPanel.GetComponent<UIPanel>().depth);
			uiFriendPanel.ActivateUI();
			uiObj = uiFriendPanel;
			break;
		case UtilitySetting.eMainMenu_TYPE.eParty:
			uiPartyPanel = go.GetComponent<UIParty>();
			uiPartyPanel.Initialize(uiPartyPanel.GetComponent<UIPanel>().depth);
			uiPartyPanel.ActivateUI();
			uiObj = uiPartyPanel;
			break;
		case UtilitySetting.eMainMenu_TYPE.eRanking:
			uiRankingPanel = go.GetComponent<UIRank_New>();
			uiRankingPanel.Initialize(uiRankingPanel.GetComponent<UIPanel>().depth);
			uiRankingPanel.ActivateUI();
			uiObj = uiRankingPanel;
			break;
		case UtilitySetting.eMainMenu_TYPE.eGuild:
			uiGuildPanel = go.GetComponent<UIGuild_New>();
			// The guild panel uses Init instead of Initialize and is null-checked; if the
			// component is missing, uiObj stays null and the error below is logged.
			if(uiGuildPanel != null){
				uiGuildPanel.Init();
				uiGuildPanel.ActivateUI();
				uiObj = uiGuildPanel;
			}
			break;
		case UtilitySetting.eMainMenu_TYPE.eShop:
			uiShopPanel = go.GetComponent<UIShop>();
			uiShopPanel.Initialize(uiShopPanel.GetComponent<UIPanel>().depth);
			uiShopPanel.ActivateUI();
			uiObj = uiShopPanel;
			break;
		case UtilitySetting.eMainMenu_TYPE.eSystemOption:
			uiOptionPanel = go.GetComponent<UIOption>();
			uiOptionPanel.Initialize(uiOptionPanel.GetComponent<UIPanel>().depth);
			uiOptionPanel.ActivateUI();
			uiObj = uiOptionPanel;
			break;
		case UtilitySetting.eMainMenu_TYPE.eQuestList:
			uiQuestListPanel = go.GetComponent<UIQuest>();
			uiQuestListPanel.Initialize(uiQuestListPanel.GetComponent<UIPanel>().depth);
			uiQuestListPanel.ActivateUI();
			uiObj = uiQuestListPanel;
			break;
		case UtilitySetting.eMainMenu_TYPE.eMiniMap:
			uiMinimapPanel = go.GetComponent<UIMap>();
			uiMinimapPanel.Initialize(uiMinimapPanel.GetComponent<UIPanel>().depth);
			uiMinimapPanel.ActivateUI();
			uiObj = uiMinimapPanel;
			break;
		case UtilitySetting.eMainMenu_TYPE.eTradeInven:
			uiTradePanel = go.GetComponent<UITrade>();
			uiTradePanel.Initialize(uiTradePanel.GetComponent<UIPanel>().depth);
			uiTradePanel.ActivateUI();
			uiObj = uiTradePanel;
			break;
		case UtilitySetting.eMainMenu_TYPE.eCombat:
			uiCombat = go.GetComponent<UICombat>();
			uiCombat.Initialize(uiCombat.GetComponent<UIPanel>().depth);
			// SetType is called after Initialize but before ActivateUI, so the panel is already
			// configured for combatType when it activates.
			uiCombat.SetType(combatType);
			uiCombat.ActivateUI();
			uiObj = uiCombat;
			break;
		case UtilitySetting.eMainMenu_TYPE.eEventPage:
			uiEventpage = go.GetComponent<UIEventPage>();
			uiEventpage.Initialize(uiEventpage.GetComponent<UIPanel>().depth);
			uiEventpage.ActivateUI();
			uiObj = uiEventpage;
			break;
		case UtilitySetting.eMainMenu_TYPE.eRaidCombine:
			uiItemExchange = go.GetComponent<UIItemExchange>();
			uiItemExchange.Initialize(uiItemExchange.GetComponent<UIPanel>().depth);
			uiItemExchange.ActivateUI();
			uiObj = uiItemExchange;
			break;
		case UtilitySetting.eMainMenu_TYPE.eRaidAuction:
            uiRaidAuction = go.GetComponent<UI_Popup_Raid_Auction>();
            uiRaidAuction.Initialize(uiRaidAuction.GetComponent<UIPanel>().depth);
            uiRaidAuction.ActivateUI();
            uiObj = uiRaidAuction;
            break;
		case UtilitySetting.eMainMenu_TYPE.eCombineCostume:
			uiCostumeCombine = go.GetComponent<UICostumeCombine>();
			uiCostumeCombine.Initialize(uiCostumeCombine.GetComponent<UIPanel>().depth);
			uiCostumeCombine.ActivateUI();
			uiObj = uiCostumeCombine;
			break;
		// Types without a branch here, such as eSkill, eMarket or eNONE, leave uiObj null and
		// reach the error log.
		default:
			break;
		}
		
		if ( null == uiObj ) {
			Debug.LogError(" ERROR UIOBJ IS NULL");
			return;
		}

		//Panel Open...
		if ( null != UIController.Instance ) {
			// Registration with UIController happens only for panels that were actually built.
			UIController.Instance.AddCurrentSceneUIPrefabs(uiObj);
		}
	}

	/// <summary>
	/// Returns null when the prefab cannot be created; otherwise the new object is parented under
	/// UIController with identity local position, rotation and scale.
	/// </summary>
	private GameObject loadPanelObj(string objName) {
		GameObject _obj = AssetLoad.CreateUIPrefabLoad(objName);
	
		if(null != _obj){
			_obj.transform.parent = UIController.Instance.transform;
			_obj.transform.localPosition = Vector3.zero;
			_obj.transform.localRotation = Quaternion.identity;
			_obj.transform.localScale = Vector3.one;
		}

		return _obj;
	}

	/// <summary>
	/// Adds the page only if the history list exists, the page is not _MAX and it is not already
	/// recorded, so revisiting a page never creates a second entry.
	/// </summary>
	private void addOpenMenuListIndex(int pageIndex){
		if(null != openMenuIndexLists){
			if ( pageIndex != (int)UtilitySetting.eMainMenu_TYPE._MAX ){
				if(openMenuIndexLists.Contains(pageIndex) == false){
					openMenuIndexLists.Add(pageIndex);
				}
			}
		}
	}

	/// <summary>
	/// Builds the top menu the same way loadPanelObj builds panels, then initializes it with its
	/// UIPanel depth and registers it; once TopMenuUI is set, later calls do nothing.
	/// </summary>
	private void loadTopMenu() {
 		if ( null == TopMenuUI ) {
			var _uiObj = AssetLoad.CreateUIPrefabLoad("TopMenu");

			if(null != _uiObj){
				_uiObj.transform.parent = UIController.Instance.transform;
				_uiObj.transform.localPosition = Vector3.zero;
				_uiObj.transform.localRotation = Quaternion.identity;
				_uiObj.transform.localScale = Vector3.one;

				TopMenuUI = _uiObj.GetComponent<UITopMenu>();
				TopMenuUI.Initialize(TopMenuUI.GetComponent<UIPanel>().depth);

				if ( null != UIController.Instance ) {
					UIController.Instance.AddCurrentSceneUIPrefabs(TopMenuUI);
				}
			}
		}
	}

	/// <summary>
	/// Labels use message ids counted from 112, except index 6, which uses id 104 and lowers the
	/// base by one, so the ids do not skip a number: index 5 gets 117, index 6 gets 104, and index
	/// 7 gets 111 + 7 = 118.
	/// </summary>
	private void setMenuLabel() {
		//메뉴화면 Label...
		int _startNum = 112;
		for( int i = 0; i < MenuLabels.Length; i++ ) {
			if( i == 6 ) // 전투
			{
				UtilitySetting.SET_LABEL( MenuLabels[i], S03_DATA_OBJECT.Instance.GET_MESSAGE( 104 ), Color.white );
				_startNum--;
			}
			else
			{
				UtilitySetting.SET_LABEL(MenuLabels[i], S03_DATA_OBJECT.Instance.GET_MESSAGE( _startNum + i ), Color.white );
			}
		}
	}

	/// <summary>
	/// Marks the menu as closed and starts an empty history; after this, a SetMenuClose call is a
	/// no-op until another page opens.
	/// </summary>
	private void reset() {
		CurrActiveMenuType = UtilitySetting.eMainMenu_TYPE._MAX;
		openMenuIndexLists = new List<int>();	
	}
	#endregion

	/// <summary>
	/// Opens the ranking page first, which may load and cache the panel, and only then hands the
	/// received data to it; if loading failed, the data is dropped.
	/// </summary>
	private void Server_R_RankInfoOK(G_RANK_INFO info)
	{
		SetMenuPage((int)UtilitySetting.eMainMenu_TYPE.eRanking);
		
		if(uiRankingPanel != null)
		{
			uiRankingPanel.ActivateUI(info);
		}
	}

	/// <summary>
	/// The listener exists only while this object is enabled, so a rank reply that arrives while
	/// the menu is disabled opens nothing.
	/// </summary>
	private void OnEnable() {
		//>>	protocol : PROTOCOL::RANK_INFO_FR
		BroadCastMessenger<G_RANK_INFO>.AddListener(2500, Server_R_RankInfoOK);
	}

	/// <summary>
	/// Must mirror the registration in OnEnable with the same id and handler so that no callback is
	/// left pointing at a disabled or destroyed menu.
	/// </summary>
	private void OnDisable() {
		//>>	protocol : PROTOCOL::RANK_INFO_FR			
		BroadCastMessenger<G_RANK_INFO>.RemoveListener(2500, Server_R_RankInfoOK);
	}
}
