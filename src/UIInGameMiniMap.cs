/*
 * Drives a scrolling minimap: world positions on the ground plane (x and z) are scaled by the
 * zone's terrain size into texture pixels, and the map texture is then shifted so that it follows
 * the player. Initialize takes the zone size, resets state and labels, and sets up the channel
 * slots. ResetPosition then picks the texture, map offsets, portal icons and enemy slots for the
 * current zone number. After that, Update rotates the arrow sprites to the camera yaw each frame
 * and moves the map and the portal icons. Enemy markers are fixed-size slots that callers claim
 * with SetActiveEnemyPoint, move with UpdateEnemyPoint and free with ResetEnemyPoint. The class
 * also handles the channel panel and world-map buttons, and blocks channel changes in some zones.
 */
using UnityEngine;

public class UIInGameMiniMap : MonoBehaviour
{	
	
	public UILabel		MapName;
	public UILabel		ChannelInfo;
	public UITexture	MiniMapTexture;
	public UISprite		Point;
	public UISprite		PointLookAt;
	public Texture2D[]	MinimapTextures;
	public Transform	ChannelRootTransform;
	public UIChannelState[]	ChannelSet;
	public BoxCollider	WorldMapActiveBtnCollider;
	public UISprite[]	portalPosIcon;
	
	public Vector3	ParentPos;
	public UIMinimapEnemyPoint[] enemeyPoint;
	
	/// <summary>
	/// World extent of the current zone; only x and z are read, as divisors that turn world
	/// coordinates into texture pixels. A zero vector makes resetPlayerPos and setPortalIcons do
	/// nothing.
	/// </summary>
	private Vector3 currTerrainSize;
	/// <summary>
	/// Local position of the map texture after the player shift, recomputed by resetPlayerPos;
	/// enemy and portal markers are placed relative to it.
	/// </summary>
	private Vector3 mapPos;
	/// <summary>
	/// Texture position that setMapOffsetPos chose for the zone, captured before resetPlayerPos
	/// moves the texture.
	/// </summary>
	private Vector3 mapOffsetPos;
	/// <summary>
	/// One entry per portal icon: x and y in texture pixels, z always 0, and w the portal's minimap
	/// icon type. Entries left at Vector4.zero are unused slots and are skipped.
	/// </summary>
	private Vector4[] portalPos;
	/// <summary>
	/// Per-zone value subtracted from marker positions. In most zones it is the map offset plus 100
	/// on y, so a marker lands at its pixel offset from the player, shifted down 100.
	/// </summary>
	private Vector3 mapDeltaPos;
	/// <summary>
	/// Width and height of this panel's final clip region, taken from finalClipRegion.z and .w.
	/// </summary>
	private Vector2 clipRange;
	
	public GameObject	Obj_Channel;
	public UILabel      channelLabel;
	
	private bool		isTPChannelMoving;
	private bool		isOpenChannel;
	
	private	float		tDeltaOffset;
	private	Vector3		tPointPos;
	private	Vector3		tPortalPos;
	private	Vector3		tDeltaVector;
	private	float		tAngle;
	private	float		tXLimit;
	private	float		tYLimit;
	
	//-------------------------------------------------------------------------------------------------------
	// Functions(public)
	//-------------------------------------------------------------------------------------------------------
		#region Functions(public)

	void Update()
	{	
		//플레이어 cam 방향에 따른 중앙 화살표 로테이트
		if(null != Point && null != InGameManager.Instance.Players[0])
		{
			// Yaw is clockwise when seen from above, while a UI z rotation is counter-clockwise,
			// so it is subtracted. With yaw 0 the arrow sits at 90 degrees; with yaw 90 it sits at
			// 0.
			Point.transform.localEulerAngles = new Vector3(0, 0, 90 - Camera.main.transform.localRotation.eulerAngles.y);
		}

		if(null != PointLookAt && null != InGameManager.Instance.Players[0])
		{
			// Same mapping as Point, but with a base of 180, so this sprite always stays 90
			// degrees counter-clockwise of Point.
			PointLookAt.transform.localEulerAngles = new Vector3(0, 0, 180 - Camera.main.transform.localRotation.eulerAngles.y);
		}
		
		// The texture check keeps the map from moving before ResetPosition has assigned a texture.
		if(null != InGameManager.Instance &&
		   null != InGameManager.Instance.Players[0] &&
		   null != MiniMapTexture.mainTexture)
		{
			//플레이어 위치
			resetPlayerPos();
			//포탈
			resetPortalPos();
		}
	}
	
	public void Initialize()
	{
		// The terrain size passed in is only a fallback; setCurrTerrainSize replaces it with a
		// fixed size for every zone it knows.
		setCurrTerrainSize(InGameManager.Instance.CurrZoneTerrainSize);
		
		ParentPos = transform.parent.transform.localPosition;
		
		// Calls GetComponent twice; the object must carry a UIPanel, or this throws.
		clipRange = new Vector2(GetComponent<UIPanel>().finalClipRegion.z, GetComponent<UIPanel>().finalClipRegion.w);
		
		// reset clears mapDeltaPos and the enemy slots and refreshes the labels; setChannel then
		// fills the channel slots.
		this.reset();	
		this.setChannel();
	}
	
	/// <summary>
	/// Returns true when an active slot is already tracking enemyIndex, and false otherwise,
	/// including for an empty array. The result does not depend on whether a free slot exists.
	/// </summary>
	public bool GetEmptyEnemyPoint(int enemyIndex)
	{
		bool returnValue = false;
		for(int i = 0; i < enemeyPoint.Length; ++i)
		{
			// Inactive slots may still hold an old index, so they must not count as a match.
			if(!enemeyPoint[i].IsActive)continue;
			
			if(enemeyPoint[i].EnemyIndex == enemyIndex)
			{
				returnValue = true;
				break;
			}
		}
		return returnValue;
	}
	
	/// <summary>
	/// Only the first active slot holding enemyIndex is reset; a slot with a matching index that is
	/// inactive is passed over. If there is no match, nothing happens.
	/// </summary>
	public void ResetEnemyPoint(int enemyIndex)
	{
		for(int i = 0; i < enemeyPoint.Length; ++i)
		{
			if(enemyIndex != enemeyPoint[i].EnemyIndex)continue;
			
			if(enemeyPoint[i].IsActive)
			{
				enemeyPoint[i].Reset();
				break;
			}
		}
	}
	
	/// <summary>
	/// Claims the first slot that is both inactive and holds -1. If every slot is taken, the call
	/// does nothing, and it does not check whether enemyIndex already owns a slot.
	/// </summary>
	public void SetActiveEnemyPoint(int enemyIndex)
	{
		for(int i = 0; i < enemeyPoint.Length; ++i)
		{
			// The slot is activated with enemyIndex, so callers look slots up by the enemy's index.
			if(!enemeyPoint[i].IsActive && enemeyPoint[i].EnemyIndex == -1)
			{
				enemeyPoint[i].SetActivePoints(enemyIndex);
				break;
			}
		}
	}
	
	/// <summary>
	/// Moves every active slot that tracks enemyIndex. Only the world x and z are used; the world y
	/// is ignored.
	/// </summary>
	public void UpdateEnemyPoint(int enemyIndex, Vector3 enemyPos)
	{	
		for(int i = 0; i < enemeyPoint.Length; ++i)
		{
			if(null == enemeyPoint[i])continue;
			
			if(!enemeyPoint[i].IsActive)continue;
			
			
			if(enemyIndex != enemeyPoint[i].EnemyIndex)continue;
			
		// World to pixels, e.g. on a 1000-wide terrain with a 512-wide texture, x = 500 gives
		// 500/1000*512 = 256.
		enemeyPoint[i].POS.x = enemyPos.x/currTerrainSize.x * MiniMapTexture.width;
		enemeyPoint[i].POS.y = enemyPos.z/currTerrainSize.z * MiniMapTexture.height;
		// Since mapPos equals the offset minus the player's pixels, the result is the offset minus
		// mapDeltaPos plus the enemy's pixel offset from the player, which keeps the marker fixed
		// to the scrolling map.
		enemeyPoint[i].transform.localPosition = new UnityEngine.Vector3(mapPos.x + (enemeyPoint[i].POS.x - mapDeltaPos.x),
		                                                                 mapPos.y + (enemeyPoint[i].POS.y - mapDeltaPos.y*1.0f),
		                                                                 0);
		}
	}
	
	// 우측 하단의 지역명, 채널명 컨트롤하는 버튼
	public void OnClickSelectChannel()
	{
		// Zone 22 and zones 70 to 72 only show a message; everywhere else the channel panel is
		// toggled.
		if(S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER == 22)
		{
		   	S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1("귀향곡에서는 채널이동이 불가능합니다.");	
		}
		else if(70 <= S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER && S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER <= 72)
		{
		   	S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1("레이드에서는 채널이동이 불가능합니다.");
			
		}
		else
		{
			//채널 설정창 여는 버튼
			Obj_Channel.SetActive(!Obj_Channel.activeSelf);
	        // Plays effect 3 only when the panel is actually toggled.
	        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(3);  
		}
	}
	
	public void ResetChannel()
	{
		// Hides the channel panel and leaves the labels and slots as they are.
		Obj_Channel.SetActive(false);
	}
	
	// 우측 하단의 지역명, 채널명 컨트롤하는 버튼
	public void OnClickActiveWorldMap()
	{
		// If the UIMap window is found and active, the click acts as "back" and closes it; in
		// every other case it opens the menu.
		if(null != UIInGame.Instance &&
		null != UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.PLAY, "UIMap"))
		{
			//맵을 활성화 한 상태일 경우 맵 창 닫기
			UIMap uiMap = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.PLAY, "UIMap").CurrSceneUIObj.GetComponent<UIMap>();
			if(uiMap.gameObject.activeSelf)
			{
				UIInGame.Instance.Mainmenu.SetMenuBack();
				return;
			}
		}
		UIInGame.Instance.OpenMenuOnly();
	}
	
	public void ResetPosition(Vector3 terrainSize)
	{
		setCurrTerrainSize(terrainSize);
		setMapOffsetPos(S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER);
		
		// Zone numbers 2 to 12 map directly to texture index zone - 1 (zone 12 gives 11). The
		// branches below group outposts and camps onto one shared texture.
		int mapIndex = (S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER - 1);
		if(mapIndex <= 0)
		{
			mapIndex = 0; //엘리시안 -> 0 
		}
		else if(S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER == 13 ||
		        S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER == 16 ||
		        S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER == 19)
		{
			mapIndex = 12; //우바투르 -> 12
		}
		else if(S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER == 14 ||
		        S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER == 17 ||
		        S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER == 20)
		{
			mapIndex = 13; //오사카 -> 13
		}
		else if(S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER == 15 ||
		        S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER == 18 ||
		        S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER == 21)
		{
			mapIndex = 14; //뉴욕 -> 14
		}
		else if(S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER == 23 ||
		        S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER == 29 ||
		        S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER == 35)
		{
			mapIndex = 16; //비아리스 -> 16
		}
		else if(S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER == 24 ||
		        S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER == 30 ||
		        S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER == 36)
		{
			mapIndex = 17; //만월모리
		}
		else if(S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER == 25 ||
		        S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER == 31 ||
		        S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER == 37)
		{
			mapIndex = 18; //타슈켄트
		}
		else if(S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER == 26 ||
		        S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER == 32 ||
		        S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER == 38)
		{
			mapIndex = 19; //암스테르담
		}
		else if(S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER == 27 ||
		        S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER == 33 ||
		        S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER == 39)
		{
			mapIndex = 20; //다사
		}
		else if(S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER == 28 ||
		        S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER == 34 ||
		        S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER == 40)
		{
			mapIndex = 21; //앙코르와트
		}
		else if(S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER == 50 ||	// 레5 클라이언트 50번으로 보내주기로 함
				S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER == 51 ||	//기사단 던전
				S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER == 55 ||	//인페르노 던전
				S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER == 56 ||	//타락 던전
				S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER == 60 ||	//천상 던전
				S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER == 61 )		//귀족 던전
		{
			mapIndex = 22; //레벨 5 기사단 던전
		}
		else if(S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER >= 52 && S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER <= 64)
		{
			mapIndex = 23;
		}
		else if(80 <= S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER && S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER <= 85)
		{
			// Zones 80 to 85 leave here with no texture change, no portal icons and no enemy slot
			// setup; only the terrain size and map offset above have been applied.
			return;
		}
		else if(86 <= S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER && S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER <= 89)
		{
			mapIndex = 25;
		}
		else if(90 <= S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER && S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER <= 94)
		{
			mapIndex = 25;
		}
		else if(70 <= S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER && S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER <= 75)
		{
			// Never reached for zones 70 to 75 that the earlier branches already claimed; none of
			// those do, so they all get index 24.
			mapIndex = 24; //레벨 7부터는 원본 맵의 인덱스를 사용함.
		}
		else if(mapIndex >= 18)
		{
			// Catches the remaining zones from 19 upward, e.g. zone 22 gives index 21 - 6 = 15.
			mapIndex -= 6; //8단계부터는 맵 종류가 없음.
		}		
		
		
		// mapIndex must be within MinimapTextures, or this throws.
		this.MiniMapTexture.mainTexture = this.MinimapTextures[mapIndex];
		this.MiniMapTexture.color = Color.white;
		
		//원본 위치 저장
		mapOffsetPos = this.MiniMapTexture.transform.localPosition;
		
		//플레이어 위치
		resetPlayerPos();
		
		//포탈
		setPortalIcons();
		
		if(null != this.Point)
		{
			//방향체크 기본점
			this.tPointPos = new Vector3(this.Point.transform.localPosition.x, this.Point.transform.localPosition.y + 100, 0);
		}
		
		//적 위치 1개
		for(int i = 0; i < this.enemeyPoint.Length; ++i)
		{
			// Each slot gets the zone size and the texture's pixel size, so its own scaling
			// matches UpdateEnemyPoint.
			this.enemeyPoint[i].Initialize(currTerrainSize, new Vector3(MiniMapTexture.width, MiniMapTexture.height, 0));
		}
	}

	public void ResetChannelState()
	{
		setChannel();
	}
	
	public void Reset()
	{
		// setActiveChannelRoot(true) disables the world map collider, so the next call must come
		// after it to turn the collider back on.
		setActiveChannelRoot(true);
		setActiveWorldMapBtnCollider(true);
		this.ResetChannel();
	}
	
		#endregion
	
	//-------------------------------------------------------------------------------------------------------
	// Functions(private)
	//-------------------------------------------------------------------------------------------------------
		#region Functions(private)
	
	private void setCurrTerrainSize(Vector3 terrainSize)
	{
		// Kept only when the zone number matches no case below.
		currTerrainSize = terrainSize;
			
		switch(S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER)
		{
		case 1:	// 엘리시안
			// The y value is 0 in every fixed size because only x and z are used as divisors.
			currTerrainSize = new Vector3(1450, 0, 1450);
			break;
		case 2:	// 트리스
			currTerrainSize = new Vector3(1800, 0, 1800);
			break;
		case 3:	// 페르당
			currTerrainSize = new Vector3(2030, 0, 2030);
			break;
		case 4:	// 사라키움
			currTerrainSize = new Vector3(1230, 0, 1230);
			break;
		case 5:	// 셀로치안 
			currTerrainSize = new Vector3(1200, 0, 1200);
			break;
		case 6:	// 이베로니아
			currTerrainSize = new Vector3(1200, 0, 1200);
			break;
		case 7: // 제네딘
			currTerrainSize = new Vector3(1400, 0, 1400);
			break;
		case 8: // 알테리안
			currTerrainSize = new Vector3(1120, 0, 1120);
			break;		
		case 9: // 가로세로
			currTerrainSize = new Vector3(1100, 0, 1100);
			break;
		case 10: // 핀드라이
			currTerrainSize = new Vector3(1400, 0, 1400);
			break;
		case 11: // 신전
			currTerrainSize = new Vector3(1250, 0, 1250);
			break;		
		case 12: // 일리시아
			currTerrainSize = new Vector3(1200, 0, 1200);
			break;		
		case 13: 
		case 16: 
		case 19: // 우바투르
			currTerrainSize = new Vector3(850, 0, 850);
			break;
		case 14:
		case 17:
		case 20: // 오사카
			currTerrainSize = new Vector3(850, 0, 850);
			break;
		case 15:
		case 18:
		case 21: // 뉴욕
			currTerrainSize = new Vector3(850, 0, 850);
			break;
		case 22: // 귀향곡
			currTerrainSize = new Vector3(1500, 0, 1500);
			break;
		case 23:
		case 29:
		case 35: // 비아리스
			currTerrainSize = new Vector3(2048, 0, 2048);
			break;
		case 24:
		case 30:
		case 36: // 만월모리
			currTerrainSize = new Vector3(1100, 0, 1100);
			break;
		case 25:
		case 31:
		case 37: // 타슈켄트
			currTerrainSize = new Vector3(1435, 0, 1435);
			break;
		case 26:
		case 32:
		case 38: // 암스테르담
			currTerrainSize = new Vector3(1000, 0, 1000);
			break;
		case 27:
		case 33:
		case 39: // 다사
			currTerrainSize = new Vector3(1000, 0, 1000);
			break;
		case 28:
		case 34:
		case 40: // 앙코르와트
			currTerrainSize = new Vector3(1000, 0, 1000);
			break;
		case 50:	//기사단 던전
		case 51:	//기사단 던전
		case 55:	//인페르노 던전
		case 56:	//타락 던전
		case 60:	//천상 던전
		case 61:	//귀족 던전
			currTerrainSize = new Vector3(802, 0, 802);
			break;
		case 52:	// 무기고
		case 53:	// 지하무기고
		case 54:	// 지하무기고
		case 57:	// 지하무기고
		case 58:	// 지하무기고
		case 59:	// 지하무기고
		case 62:	// 지하무기고
		case 63:	// 지하무기고
		case 64:	// 지하무기고
			currTerrainSize = new Vector3(802, 0, 802);
			break;
		case 70:
		case 71:
		case 72:
		case 73:
		case 74:
		case 75:
			currTerrainSize = new Vector3(520, 0, 520);
			break;
		case 80:
		case 81:
		case 82:
			currTerrainSize = new Vector3(500, 0, 500);
			break;
		case 83:
		case 84:
		case 85:
			currTerrainSize = new Vector3(500, 0, 500);
			break;
		case 86:
		case 87:
		case 88:
		case 89:
		case 90:
		case 91:
		case 92:
		case 93:
		case 94:
			currTerrainSize = new Vector3(950, 0, 950);
			break;
		default:break;
		}
	}

	private void resetPlayerPos()
	{
		// Skips the update until a terrain size is known, which avoids dividing by zero.
		if(currTerrainSize == Vector3.zero)return;
		Vector3		mapPlayerPos = Vector3.zero;
		
		// Uses the player's local position, not its world position, so it assumes the player is in
		// terrain coordinates.
		mapPlayerPos.x = InGameManager.Instance.Players[0].transform.localPosition.x/currTerrainSize.x * MiniMapTexture.width;
		mapPlayerPos.y = InGameManager.Instance.Players[0].transform.localPosition.z/currTerrainSize.z * MiniMapTexture.height;
		
		// Example: offset x 37, terrain 1450, texture 1024 wide, player x 725 gives 725/1450*1024
		// = 512 pixels, so mapPos.x = 37 - 512 = -475.
		mapPos = new Vector3(mapOffsetPos.x - mapPlayerPos.x, mapOffsetPos.y - mapPlayerPos.y, 0);
		this.MiniMapTexture.transform.localPosition = mapPos;
	}
	
	private void setPortalIcons()
	{
		if(currTerrainSize == Vector3.zero)return;
		
		//기본값 세팅
		if(InGameManager.Instance.PORTAL == null)
			return;		
		
		// Moves every icon back to the origin so that unused icons do not stay where they were in
		// the previous zone.
		for(int i = 0; i < portalPosIcon.Length; ++i)
		{
			portalPosIcon[i].transform.localPosition = Vector3.zero;
		}
		
		
		// A new array with every entry at zero, so slots with no portal stay zero and
		// resetPortalPos skips them.
		portalPos = new Vector4[portalPosIcon.Length];
		
		int indexPos = 0;
		for(int i = 0; i < InGameManager.Instance.PORTAL.Length; ++i)
		{
			// Portals with an index of 0 or below are skipped, and valid portals are packed into
			// consecutive slots, so slot numbers do not match PORTAL indices.
			if(InGameManager.Instance.PORTAL[i].mIndex <= 0)
				continue;
			
			portalPos[indexPos].x = InGameManager.Instance.PORTAL[i].mPos_X/currTerrainSize.x * MiniMapTexture.width;
			portalPos[indexPos].y = InGameManager.Instance.PORTAL[i].mPos_Z/currTerrainSize.z * MiniMapTexture.height;
			portalPos[indexPos].z = 0.0f;
			portalPos[indexPos].w = InGameManager.Instance.PORTAL[i].mMinimapIcon;
			
			// This first position is in raw texture pixels; resetPortalPos replaces it on the next
			// frame.
			portalPosIcon[indexPos].transform.localPosition = new Vector3(portalPos[indexPos].x, portalPos[indexPos].y, 0);
			
			// Icon type 3 gets the dungeon sprite at double scale; every other type gets the door
			// sprite at normal scale.
			if(portalPos[indexPos].w == 3 )
			{
				portalPosIcon[indexPos].spriteName = "UI_ICON_MAP_DUNGEON";
				portalPosIcon[indexPos].transform.localScale = Vector3.one * 2.0f;
			}
			else
			{
				portalPosIcon[indexPos].spriteName = "UI_ICON_MAP_DOOR";
				portalPosIcon[indexPos].transform.localScale = Vector3.one;
			}
			indexPos++;
		}
	}
	
	private void resetPortalPos()
	{
		
		// Stays null until setPortalIcons has run for a zone with portal data.
		if(null == portalPos)return;
		
		for(int i = 0; i < portalPos.Length; ++i)
		{
			if(i >= portalPosIcon.Length)
				continue;
			
			if(portalPos[i] == Vector4.zero)
				continue;
			
			// Same map-relative placement as the enemy markers.
			Vector3 uiPos = new Vector3(mapPos.x + (portalPos[i].x - mapDeltaPos.x),
			                                                                mapPos.y + (portalPos[i].y - mapDeltaPos.y),
			                                                                0);
			
			this.tDeltaVector = uiPos - this.tPointPos;

			// Direction from the reference point to the portal; the limits put a point 80 units
			// (200 * 0.4) from the reference point along that direction.
			this.tAngle = Mathf.Atan2(tDeltaVector.y, tDeltaVector.x);
			// Example: reference (0,100) and portal (300,100) give an angle of 0, an x limit of 80
			// and a y limit of 100, so x is clamped to 80 and y stays 100.
			this.tXLimit = Mathf.Cos(tAngle) * 200.0f * 0.4f + this.tPointPos.x;
			this.tYLimit = Mathf.Sin(tAngle) * 200.0f * 0.4f + this.tPointPos.y;
			
			// On the positive side x is capped at the limit, and on the negative side it is
			// floored at it, so distant portals are pulled in toward the ring.
			if(uiPos.x > 0)
			{
				if(this.tXLimit < uiPos.x)
				{
					this.tPortalPos.x = this.tXLimit;
				}
				else
				{
					this.tPortalPos.x = uiPos.x;
				}
			}
			else
			{
				if(this.tXLimit > uiPos.x)
				 {
				 	this.tPortalPos.x = this.tXLimit;
				 }
				else
				 {
				 	this.tPortalPos.x = uiPos.x;
				 }
			}
			
			// Above zero, y stays as it is only when it lies in the band from the limit minus 110
			// up to the limit; any value outside that band is set to the limit minus 110.
			if(uiPos.y > 0)
			{
				if(this.tYLimit < uiPos.y)
				{
					this.tPortalPos.y = this.tYLimit - 110;
				}	
				else if(this.tYLimit - 110 < uiPos.y)
				{
					this.tPortalPos.y = uiPos.y;
				}	
				else
				{
					this.tPortalPos.y = this.tYLimit - 110;
				}
			}
			else
			{
				// At or below zero, a point under the limit stays if it is within 100 of it, and
				// otherwise moves to the limit minus 100; a point at or above the limit is set to
				// the limit.
				if(this.tYLimit > uiPos.y)
				{
					if(this.tYLimit - 100 < uiPos.y)
						this.tPortalPos.y = uiPos.y;
					else
						this.tPortalPos.y = this.tYLimit - 100;
				}	
				else
				{
					this.tPortalPos.y = this.tYLimit;
				}
			}
			
			portalPosIcon[i].transform.localPosition = this.tPortalPos;
		
			// Type 1 is tinted cyan and type 2 red; other types keep their current color.
			if(portalPos[i].w == 1)
			{
				portalPosIcon[i].color = Color.cyan;
			}
			else if(portalPos[i].w == 2)
			{
				portalPosIcon[i].color = Color.red;
			}		
		}
	}
	
	//지역 이름 라벨
	private void setMapNameLabel()
	{
		string tempString = string.Empty;
		
		// The name comes from UtilitySetting by zone number; if the MapName label is missing, the
		// lookup still runs.
		tempString = UtilitySetting.FindMapName(S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER);
		
		if(null != MapName)
		{
			UtilitySetting.SET_LABEL(MapName, tempString, Color.white);
		}
	}
	
	//채널 이름 라벨
	private void setChannelInfoLabel()
	{
		string tempString = string.Empty;
		
		// Builds "(" + message 293 + "." + channel + ")", e.g. channel 3 gives "(<message>.3)".
		// channelLabel shows only the number.
		tempString = "(" + S03_DATA_OBJECT.Instance.GET_MESSAGE(293);
		tempString += string.Format(".{0})", S01_GLOBAL_OBJECT.Instance.mCHANNEL_NUMBER);
		
		if(null != ChannelInfo)
		{
			UtilitySetting.SET_LABEL(ChannelInfo, tempString, Color.white);
		}
		if(null != channelLabel)
		{
			UtilitySetting.SET_LABEL(channelLabel, S01_GLOBAL_OBJECT.Instance.mCHANNEL_NUMBER.ToString(), Color.white);						
		}
	}
	
	private void setMapOffsetPos(int zoneNumber)
	{
		// Zones not listed, such as 80 to 85, leave the texture at the panel origin.
		Vector3 mapOffset = Vector3.zero;
		
		switch(zoneNumber)
		{
		case 1:	//엘리시안				중심점에서 원 포지션의 보정값
			mapOffset = new Vector3(37, 129, 0);
			// Most zones use the map offset plus 100 on y here; the arithmetic behind this is in
			// the comment on mapDeltaPos.
			mapDeltaPos = new Vector3(37, 230, 0);
			break;
		case 2:	//트리스
			mapOffset = new Vector3(-60, 240, 0);
			mapDeltaPos = new Vector3(-60, 340, 0);
			break;
		case 3:	//페르당
			mapOffset = new Vector3(0, 250, 0);
			mapDeltaPos = new Vector3(0, 350, 0);
			break;
		case 4:	//사라키움
			mapOffset = new Vector3(22, 36, 0);
			mapDeltaPos = new Vector3(22, 136, 0);
			break;
		case 5:	//셀로치안
			mapOffset = new Vector3(-330, 305, 0);
			mapDeltaPos = new Vector3(-330, 405, 0);
			break;
		case 6:	//이베로니아
			mapOffset = new Vector3(305, 300, 0);
			mapDeltaPos = new Vector3(305, 400, 0);
			break;
		case 7:	//제네딘
			mapOffset = new Vector3(0, -100, 0);
			mapDeltaPos = new Vector3(0, 0, 0);
			break;
		case 8:	//알테리안
			mapOffset = new Vector3(322, 310, 0);
			mapDeltaPos = new Vector3(322, 410, 0);
			break;
		case 9:	//가로 & 세로
			mapOffset = new Vector3(-330, 300, 0);
			mapDeltaPos = new Vector3(-330, 400, 0);
			break;
		case 10:	//핀드라이
			mapOffset = new Vector3(-7, -100, 0);
			mapDeltaPos = new Vector3(-7, 0, 0);
			break;
		case 11:	//신전
			mapOffset = new Vector3(-290, 275, 0);
			mapDeltaPos = new Vector3(-290, 375, 0);
			break;
		case 12:	//이리시아
			mapOffset = new Vector3(240, 200, 0);
			mapDeltaPos = new Vector3(240, 300, 0);
			break;
		case 13:	//우바투르
		case 16:	//우바투르 전초기지
		case 19:	//우바투르 캠프
			mapOffset = new Vector3(122, -110, 0);
			mapDeltaPos = new Vector3(122, -10, 0);
			break;
		case 14:	//오사카
		case 17:	//오사카 전초기지
		case 20:	//오사카 캠프
			mapOffset = new Vector3(422, 153, 0);
			mapDeltaPos = new Vector3(422, 253, 0);
			break;
		case 15:	//뉴욕
		case 18:	//뉴욕 전초기지
		case 21:	//뉴욕 캠프
			mapOffset = new Vector3(-253, 320, 0);
			mapDeltaPos = new Vector3(-253, 420, 0);
			break;
		case 22:	//귀향곡
			mapOffset = new Vector3(95, 325, 0);
			mapDeltaPos = new Vector3(95, 425, 0);
			break;
		case 23:	//비아리스		
		case 29:	//비아리스 전초기지	
		case 35:	//비아리스 캠프
			mapOffset = new Vector3(295, 275, 0);
			mapDeltaPos = new Vector3(295, 375, 0);
			break;
		case 24:	//만월모리
		case 30:	//만월모리 전초기지
		case 36:	//만월모리 캠프
			mapOffset = new Vector3(15, 280, 0);
			mapDeltaPos = new Vector3(15, 380, 0);
			break;
		case 25:	//타슈켄트
		case 31:	//타슈켄트 전초기지
		case 37:	//타슈켄트 캠프
			mapOffset = new Vector3(10, -88, 0);
			// These zones, and the dungeon and armory zones below, do not set mapDeltaPos, so it
			// keeps the value from the last zone that set it, or zero after reset.
			break;
		case 26:	//암스테르담
		case 32:	//암스테르담 전초기지
		case 38:	//암스테르담 캠프
			mapOffset = new Vector3(-77, 223, 0);
			mapDeltaPos = new Vector3(-77, 323, 0);
			break;
		case 27:	//다사
		case 33:	//다사 전초기지
		case 39:	//다사 캠프
			mapOffset = new Vector3(-302, 223, 0);
			mapDeltaPos = new Vector3(-302, 323, 0);
			break;
		case 28:	//앙코르와트
		case 34:	//앙코르와트 전초기지
		case 40:	//앙코르와트 캠프
			mapOffset = new Vector3(72, 222, 0);
			mapDeltaPos = new Vector3(72, 322, 0);
			break;
		case 50:	//기사단 던전
		case 51:	//기사단 던전
		case 55:	//인페르노 던전
		case 56:	//타락 던전
		case 60:	//천상 던전
		case 61:	//귀족 던전
			mapOffset = new Vector3(-11, -75, 0);
			break;
		case 52:	// 무기고
		case 53:	// 지하무기고
		case 54:	// 지하무기고
		case 57:	// 지하무기고
		case 58:	// 지하무기고
		case 59:	// 지하무기고
		case 62:	// 지하무기고
		case 63:	// 지하무기고
		case 64:	// 지하무기고
			mapOffset = new Vector3(-11, -75, 0);
			break;
		case 70:	//리리퍼시온
		case 71:
		case 72:
		case 73:
		case 74:
		case 75:
			mapOffset = new Vector3(20, 166, 0);
			mapDeltaPos = new Vector3(20, 266, 0);
			break;
		case 86:	// 출항 홍콩
		case 87:	// 출항 인도
		case 88:	// 출항 영국
		case 89:	// 출항 스웨덴
		case 90:	// 출항 멕시코
		case 91:	// 출항 알래스카
		case 92:	// 출항 이집트
		case 93:	// 출항 모로코
		case 94:	// 출항 브라질
			mapOffset = new Vector3(-451, -468, 0);
			mapDeltaPos = new Vector3(-451, -368, 0);
			break;
		default:
			break;
		}
		
		// ResetPosition reads this position back as mapOffsetPos, so it must be set before the
		// player shift.
		MiniMapTexture.transform.localPosition = mapOffset;
	}
	
	private void setActiveChannelRoot(bool isActive)
	{
		// The world map button is clickable only while the channel root is hidden, and the other
		// way round.
		this.setActiveWorldMapBtnCollider(!isActive);
		if(null != ChannelRootTransform)
		{
			UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, ChannelRootTransform.gameObject);
		}
	}
	
	private void setChannel()
	{
		// The player counts are divided here, so the divide constant must not make
		// tempPlayerDivide zero, and that result must not be zero either.
		int tempPlayerDivide = S01_GLOBAL_OBJECT.Instance.mPLAYER_LIMIT_NUM/UtilitySetting.LIMIT_CHANNEL_DEVIDE_CONST;
		int currChannel = S01_GLOBAL_OBJECT.Instance.mPLAYER_PRESENT_NUM/tempPlayerDivide;
		// Every slot except the last is enabled. The last slot is enabled only while the current
		// avatar's mPeaceChannelTime is above zero; an empty ChannelSet does nothing.
		for(int i = 0; i < ChannelSet.Length; ++i)
		{
			if(i == ChannelSet.Length -1)
			{
				if(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mPeaceChannelTime > 0)
				{
					ChannelSet[i].SetChannelData(i, true);
				}
				else
				{
					ChannelSet[i].SetChannelData(i, false);
				}
			}
			else	ChannelSet[i].SetChannelData(i, true);
		}
	}
	
	private void setActiveWorldMapBtnCollider(bool isActive)
	{
		// Reads the BoxCollider again from the same object instead of using the field directly.
		if(null != WorldMapActiveBtnCollider)
			WorldMapActiveBtnCollider.GetComponent<BoxCollider>().enabled = isActive;
	}
	
	private void reset()
	{
		// Clearing mapDeltaPos here means zones that do not set it in setMapOffsetPos start from
		// zero after Initialize.
		mapDeltaPos = Vector3.zero;
		
		//일반 포탈위치 잡는용
		this.tDeltaVector = Vector3.zero;
		this.tPortalPos = Vector3.zero;
		
		//방향체크
		this.tPointPos = Vector3.zero;
		this.tDeltaOffset = 25.0f;
		this.tAngle = 0.0f;
		this.tXLimit = 0.0f;
		this.tYLimit = 0.0f;
		
		
		// Frees every enemy slot; the array must not contain null entries, because there is no
		// check here.
		for(int i = 0; i < this.enemeyPoint.Length; ++i)
		{
			this.enemeyPoint[i].Reset();	
		}
		setMapNameLabel();
		setChannelInfoLabel();
		// The same order as in Reset: the collider is enabled again after setActiveChannelRoot has
		// disabled it.
		setActiveChannelRoot(true);
		setActiveWorldMapBtnCollider(true);
		this.ResetChannel();
	}
		#endregion
}
