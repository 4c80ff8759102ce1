/*
 * Represents one dropped item in the world. It holds the item's identity and server data, spawns a
 * model and sound matching the item's kind, and decides whether the local player may pick it up.
 * Initialize clears the fields, Set fills them and builds the model plus a grade effect, and Off
 * clears them again and destroys the model. Set and R_G_ACTION_INFO_OK both end in PLAY_MOTION,
 * which asks InGameManager for an item effect only within 30 units of the first player.
 * CHECK_PICK_POSSIBLE reads the action index and ownership fields that R_G_ACTION_INFO_OK updates.
 */
using UnityEngine;
public class ItemActor : MonoBehaviour
{
	/// <summary>
	/// True from Set until Off; Initialize and Off both clear it.
	/// </summary>
	public bool mValidState; // 유효성 체크
	
	// 속성 정보
	public int  ClientIndex;
	public int  ObjectIndex; // 개체 BASE 인덱스 정보
	public int  UniqueNumber; // 개체 유일 번호
	public G_OBJECT_FOR_ITEM ItemInfo;
	
    private GameObject mObject; // 오브젝트 정보
    private GameObject mEffect; // 아이템 등급별 이펙트 정보
    
    private int mGrade = 0; // 아이템 등급
    
    public int mPathTestValue;	// 걸어온 거리
    
    // ---------------------------------------------------------------------------
	
	public bool Initialize()
	{
		this.mValidState 		= false;
		
		this.ClientIndex 		= -1;		
		this.ObjectIndex  		= -1;
		this.UniqueNumber  		= -1;
		
		// Replaced with the type's default value and then initialized, so no data from a previous
		// item carries over.
		this.ItemInfo = default(G_OBJECT_FOR_ITEM);
		this.ItemInfo.Initialize();
		
		mObject = null;
		
		return true;
	}
	
	public void Set(int tClientIndex, int tObjectIndex, int tUniqueNumber, G_OBJECT_FOR_ITEM tG_OBJECT_FOR_ITEM)
	{
		this.mValidState 						= true;
		
		this.ClientIndex 						= tClientIndex;		
		this.ObjectIndex  						= tObjectIndex;
		this.UniqueNumber  						= tUniqueNumber;
        // ItemInfo is filled before the switch because the type lookup and every case read its
        // item factor.
        this.ItemInfo.Assign(tG_OBJECT_FOR_ITEM);

        try
        {
			// The item's second type value picks the drop model and pickup sound; any value
			// without a case falls to the default box.
			switch( S03_DATA_OBJECT.Instance.GET_TYPE_INFO_2_WITH_ITEM_DATA( this.ItemInfo.mITEM_FACTOR.mIndex) )
			{
				//돈
				case 1:
					// Coin model by stack size: 499 gives 500-Coin, 500 to 2499 gives 2500-Coin,
					// and 2500 or more gives 2600-Coin.
					if (this.ItemInfo.mITEM_FACTOR.mDuplication < 500)
					{
						mObject = AssetLoad.CreateDropItem("500-Coin");
					}
					else if (this.ItemInfo.mITEM_FACTOR.mDuplication < 2500)
					{
						mObject = AssetLoad.CreateDropItem("2500-Coin");
					}
					else
					{
						mObject = AssetLoad.CreateDropItem("2600-Coin");			
					}
					S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND( (int)SoundVolume.DPBOX_COIN );
				break;
				//포션
				case 2:			
					mObject = AssetLoad.CreateDropItem("D-potion");
					S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND((int)SoundVolume.DPBOX_BOTTLE);
				break;
				//잡템
				case 3:
					// Within this kind, six specific item indices get their own model and sound;
					// any other index uses the plain box and the generic pickup sound.
					if( this.ItemInfo.mITEM_FACTOR.mIndex == 1019)
					{
						mObject = AssetLoad.CreateDropItem("D-Jusek");	
						S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND((int)SoundVolume.DP_JUSEOK);
					}
					else if(this.ItemInfo.mITEM_FACTOR.mIndex == 1021)
					{
						mObject = AssetLoad.CreateDropItem("D-MukMok");		
						S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND((int)SoundVolume.DP_MUKUK);
					}
					else if(this.ItemInfo.mITEM_FACTOR.mIndex == 1017)
					{
						mObject = AssetLoad.CreateDropItem("D-potion");
						S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND((int)SoundVolume.DP_AMREYANG);
					}
					else if(this.ItemInfo.mITEM_FACTOR.mIndex == 1018) 
					{
						mObject = AssetLoad.CreateDropItem("D-potion"); 
						S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND((int)SoundVolume.DP_IMYANG);
					}
					else if (this.ItemInfo.mITEM_FACTOR.mIndex == 1092)
					{
						mObject = AssetLoad.CreateDropItem("D-potion");
						S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND((int)SoundVolume.DP_AMREYANG);
					}
					else if (this.ItemInfo.mITEM_FACTOR.mIndex == 1093)
					{
						mObject = AssetLoad.CreateDropItem("D-potion"); 
						S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND((int)SoundVolume.DP_IMYANG);
					}
                    else
                    {
						mObject = AssetLoad.CreateDropItem("D-Box");	
						S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND((int)SoundVolume.DPBOX_ITEM_GET);
                    }

                break;
				// 장비 착용형
				case 4:					
					mObject = AssetLoad.CreateDropItem("D-Box2");	
					S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND((int)SoundVolume.DP_ARMOR);
				break;
				// 장비 스킬북
				case 5:
					mObject = AssetLoad.CreateDropItem("D-Book");	
					S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND((int)SoundVolume.DP_ARMOR);
				break;
				// 목걸이
				case 7:
					// This kind plays no drop sound.
					mObject = AssetLoad.CreateDropItem("D-Neck");
				break;
				// 망토
				case 8:					
					mObject = AssetLoad.CreateDropItem("D-Mang");	
					S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND((int)SoundVolume.DP_ARMOR);
				break;
				// 모자
				case 9:					
					mObject = AssetLoad.CreateDropItem("D-top");	
					S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND((int)SoundVolume.DP_HAT);
				break;
				// 장갑
				case 10:					
					mObject = AssetLoad.CreateDropItem("D-Hand");	
					S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND((int)SoundVolume.DP_JANGGAP);
				break;
				// 팔찌
				case 11:					
					mObject = AssetLoad.CreateDropItem("D-Ring");	
					S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND((int)SoundVolume.DPBOX_ITEM_GET);
				break;
				// 신발
				case 12:					
					mObject = AssetLoad.CreateDropItem("D-Sho");	
					S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND((int)SoundVolume.DPBOX_ITEM_GET);
				break;
				// 건
				case 13:					
					mObject = AssetLoad.CreateDropItem("D-Gum");	
					S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND((int)SoundVolume.DP_GUN);
				break;
				// 도
				case 14:					
					mObject = AssetLoad.CreateDropItem("D-Do");	
					S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND((int)SoundVolume.DP_DO);
				break;
				// 둑
				case 15:					
					mObject = AssetLoad.CreateDropItem("D-Tuok");	
					S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND((int)SoundVolume.DP_TOOK);
				break;
				// 듀얼 단검
				case 16:					
					mObject = AssetLoad.CreateDropItem("D-Teado");	
					S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND((int)SoundVolume.DP_DUBAL_DAN);
				break;
				// 트윈
				case 17:					
					mObject = AssetLoad.CreateDropItem("D-Twin");
					S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND((int)SoundVolume.DP_TUIN);
				break;
				// 비파
				case 18:					
					mObject = AssetLoad.CreateDropItem("D-Bifa");	
					S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND((int)SoundVolume.DP_BIFA);
				break;
				case 19:					
					mObject = AssetLoad.CreateDropItem("D-Backdo");										
					S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND((int)SoundVolume.DP_HIGHT_GUN);
				break;
				// 장창
				case 20:					
					mObject = AssetLoad.CreateDropItem("D-Jangchang");		
					S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND((int)SoundVolume.DP_DAEKDEUNG);
				break;
				// 금
				case 21:					
					mObject = AssetLoad.CreateDropItem("D-Kum");	
					S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND((int)SoundVolume.DP_KUM);
				break;
				//잡템2
                default:

                    mObject = AssetLoad.CreateDropItem("D-Box");
                    S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND((int)SoundVolume.DPBOX_ITEM_GET);
                break;
			}
			
			// A failed load leaves mObject null. That skips the parenting and the grade effect,
			// but not PLAY_MOTION below.
			if (mObject != null)
			{
				mObject.name 							= "OBJECT";
				mObject.transform.parent 				= this.transform;
				mObject.transform.localPosition 		= Vector3.zero;
				mObject.transform.localRotation 		= Quaternion.identity;

                // The grade is the item's first type value, read through the argument's index
                // rather than ItemInfo.
                mGrade = S03_DATA_OBJECT.Instance.GET_TYPE_INFO_1_WITH_ITEM_DATA(tG_OBJECT_FOR_ITEM.mITEM_FACTOR.mIndex);
                // Only grades above 1 get an effect. Grade 3, for example, loads DropItem_fx_3 in
                // asset-bundle mode and DROPITEMFX/DropItem_fx_3 otherwise, and the effect is
                // attached to the model.
                if (1 < mGrade)
                {
                    string n;
                    if (AssetBundleManager.Instance.ASSETBUNDLE_MODE)
                    {
                        n = string.Format("DropItem_fx_{0}", mGrade);
                    }
                    else
                    {
                        n = string.Format("DROPITEMFX/DropItem_fx_{0}", mGrade);
                    }

                    mEffect = AssetLoad.CreateCommonNameEffect(n);
                    
                    UtilitySetting.AttachObj(mEffect, mObject);
                }
			}
        }
        catch (System.Exception e)
        {	
			// An exception from a lookup or a load is only logged, so Set still finishes and plays
			// the motion.
			Debug.LogException(e);
        }


		PLAY_MOTION();
	}
	
	
	public void Off()
	{
		// Off clears the identity and destroys the model, but leaves ItemInfo as it is; Set
		// overwrites it when the actor is reused.
		this.mValidState  = false;
		
		this.ClientIndex 	= -1;		
		this.ObjectIndex  	= -1;
		this.UniqueNumber  	= -1;
		
		if (mObject != null)
		{
			Destroy(mObject);
			mObject = null;
		}		
	}
	
	public void R_G_ACTION_INFO_OK(G_ACTION_INFO tG_ACTION_INFO)
	{
		this.ItemInfo.mG_ACTION_INFO.Assign(tG_ACTION_INFO);  
        // Action index 3 drops all ownership: owner type 0 makes CHECK_PICK_POSSIBLE allow anyone
        // to take the item.
        if (this.ItemInfo.mG_ACTION_INFO.mIndex == 3)
        {
            this.ItemInfo.mOwnerType = 0;
            this.ItemInfo.mOwnerName = string.Empty;
        }
		
		PLAY_MOTION();
	}
	
	
	public void Logic(float tTime) 
	{
		switch (this.ItemInfo.mG_ACTION_INFO.mIndex)
		{	
			case 1: // WAIT
				break;
			
			case 2: // MOVE_1	
				break;

			case 3: // MOVE_2	
				break;

			case 4: // FLY
				break;
		}
	}
	
	public Vector3 GetCoord1()
	{
        // The position comes from the first three entries of the action info's first coordinate
        // array.
        Vector3 sTempVector = new Vector3(this.ItemInfo.mG_ACTION_INFO.mCoord_1[0], this.ItemInfo.mG_ACTION_INFO.mCoord_1[1], this.ItemInfo.mG_ACTION_INFO.mCoord_1[2]);		
		return sTempVector;
	}
	
	private void PLAY_MOTION()
	{
		// Distance is measured to the first entry of InGameManager's player list; at 30 units or
		// more, no effect is created.
		if (Vector3.Distance(GetCoord1(), InGameManager.Instance.Players[0].GetCoord1()) < 30f)
        {            
		    InGameManager.Instance.CREATE_EFFECT_OBJECT((int)ActionCameType.ITEM, 0, this.ClientIndex, (int)ObjectType.ITEM, this.ObjectIndex, this.UniqueNumber, this.ItemInfo.mG_ACTION_INFO);
        }
	}
	
	/// <summary>
	/// Fixed pickup radius for every item, unlike NPCs, whose radius comes from data.
	/// </summary>
	public float GetObjectRadius()
	{
		return 0.25f;
	}
	
	/// <summary>
	/// Rules are checked in order. A waiting item can never be taken. Owner type 0 lets anyone take
	/// it. Type 1 requires the owner name to equal the first player's avatar name, and type 2
	/// requires it to equal that player's party name. Any other type, or a name that does not
	/// match, returns false.
	/// </summary>
	public bool CHECK_PICK_POSSIBLE()
	{
        // 대기 중에는 먹을 수 없다. 
        if (this.ItemInfo.mG_ACTION_INFO.mIndex == ObjectActionType.WAIT)
            return false;

        // 분실물 인경우
        if (this.ItemInfo.mOwnerType == 0) 
        {
            return true;
        }
        // 개인 분배형 인경우
        else if (this.ItemInfo.mOwnerType == 1)
        {
            // 획득 가능한 사용자 인경우
            if (string.Compare(this.ItemInfo.mOwnerName, InGameManager.Instance.Players[0].AvatarInfo.mAvatarName) == 0)
                return true;
        }
        // 파티원 분배형 인경우
        else if (this.ItemInfo.mOwnerType == 2)
        {
            // 획득 가능한 파티원 인경우
            if (string.Compare(this.ItemInfo.mOwnerName, InGameManager.Instance.Players[0].AvatarInfo.mPartyName) == 0)
                return true;
        }
        // 분실물도 아니고, 개인 소유권도 파티원 소유권도 아닌 경우...
        else
            return false;

        return false;
	}
}
