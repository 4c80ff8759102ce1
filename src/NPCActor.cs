/*
 * Represents one NPC in the world. It loads the NPC's skin model and a floating name plate, plays
 * the motion named by the current action index, and keeps the plate over the NPC's head.
 * Initialize clears the fields, Set fills them, builds both objects and plays the first motion
 * without a crossfade, and Off destroys them again. R_G_ACTION_INFO_OK takes new action data and
 * crossfades into its motion. Logic, called with the frame time, counts time into the current
 * motion, returns a finished move to WAIT and updates the plate. The effect, sound and plate
 * appear only within 30 units of the first player in InGameManager's list.
 */
using UnityEngine;

//***************************************
// NPC 동작 처리 클래스
//***************************************
public class NPCActor : MonoBehaviour 
{
	public bool mValidState; // 유효성 체크
	
	// 속성 정보
	public int  ClientIndex;			// 클라이언트 인덱스 번호
	public int  ObjectIndex;			// 오브젝트 인덱스  번호
	public int  UniqueNumber;			// 오브젝트 유일성 번호
	
	public G_OBJECT_FOR_NPC NpcInfo;	// 이 오브젝트 정보
	
    private GameObject mObject;			// Army, 스킨, 프리팹,

    public MonsterUIInfo uiInfo;
    /// <summary>
    /// Seconds since the last PLAY_MOTION; Logic adds to it and PLAY_MOTION sets it back to zero.
    /// </summary>
    public float TimeForMotion = 0f;
    /// <summary>
    /// Whether skin renderers cast shadows. Initialize and Set take it from the option data, and
    /// ResetShadowCastState can change it.
    /// </summary>
    private bool shadowState = false;
    
	public bool Initialize()
	{
		mValidState = false;
        shadowState = OptionData.Instance.OptionSetting.GetEnableShadow();

		this.ClientIndex 	= -1;		
		this.ObjectIndex  	= -1;
		this.UniqueNumber  	= -1;
		
		this.NpcInfo = default(G_OBJECT_FOR_NPC);
		this.NpcInfo.Initialize();
		
        mObject = null;
        uiInfo  = null;

		return true;
	}
	
	public void Set(int tClientIndex, int tObjectIndex, int tUniqueNumber, G_OBJECT_FOR_NPC tG_OBJECT_FOR_NPC)
	{
		mValidState 		= true;
		this.ClientIndex 	= tClientIndex;		
		this.ObjectIndex  	= tObjectIndex;
		this.UniqueNumber  	= tUniqueNumber;

		this.NpcInfo.Assign(tG_OBJECT_FOR_NPC);
        shadowState = OptionData.Instance.OptionSetting.GetEnableShadow();
		try
		{
            // The skin is looked up by the NPC's 3D data number, not by its own index.
            mObject = AssetLoad.CreateNPCSkinLoad(S03_DATA_OBJECT.Instance.GET_3D_DATA_NUMBER_WITH_NPC_DATA(NpcInfo.mIndex));
            if (mObject != null)
            {
			    mObject.transform.parent 						= this.transform;
                mObject.transform.localPosition                 = Vector3.zero;
                mObject.transform.localRotation                 = Quaternion.identity;

                this.setShadowState();
		    }
			
			GameObject sTempObject = AssetLoad.CreateUIPrefabLoad("MonsterHP");
			if (null != sTempObject)
			{
                // The plate is parented to the shared monster UI root, not to this actor, so Off
                // destroys it separately.
                sTempObject.transform.parent = UIController.Instance.MonsterUIInfo;
                sTempObject.name = S03_DATA_OBJECT.Instance.GET_NAME_WITH_NPC_DATA(NpcInfo.mIndex);
                sTempObject.transform.localPosition = Vector3.zero;
                sTempObject.transform.localRotation = Quaternion.identity;
                sTempObject.transform.localScale = Vector3.one;

                uiInfo = sTempObject.GetComponent<MonsterUIInfo>();
                uiInfo.UIObj = sTempObject;
                // The square-bracket codes are NGUI label colour markup: the name appears in that
                // colour, and [-] ends it.
                uiInfo.NameLabel.text = string.Format("[FF9A74]{0}[-]", sTempObject.name);
                uiInfo.NameLabel.color = Color.white;
                sTempObject.transform.position = this.transform.localPosition;


                uiInfo.Obj_GuildIcon.gameObject.SetActive(false);

                // The plate starts active; UpdateNpcName hides it on the next Logic call if the
                // NPC is out of range or behind the camera.
                sTempObject.SetActive(true);
			}
        }
        catch (System.Exception e)
        {
            Debug.LogException(e);
        }

        // The first motion plays directly; later changes through R_G_ACTION_INFO_OK crossfade.
        PLAY_MOTION(false);
	}
	
	public void Off()
	{
		mValidState = false;

		this.ClientIndex 	= -1;		
		this.ObjectIndex  	= -1;
		this.UniqueNumber  	= -1;
		
        if (mObject != null)
        {
            Destroy(mObject);
            mObject = null;
        }

        // uiInfo is checked here, so Off also works when Set did not create the plate.
        if (uiInfo != null && uiInfo.UIObj != null)
        {
            Destroy(uiInfo.UIObj);
            uiInfo.UIObj = null;
        }
    }
	
	public void R_G_ACTION_INFO_OK(G_ACTION_INFO tG_ACTION_INFO)
	{
        this.NpcInfo.mG_ACTION_INFO.Assign(tG_ACTION_INFO);
        PLAY_MOTION(true);
	}
	
	public void Logic(float tTime) 
	{
        // Time is added before the switch so A_002 compares the updated total with the clip
        // length.
        this.TimeForMotion += tTime;
        if (mObject != null)
        {
            switch (NpcInfo.mG_ACTION_INFO.mIndex)
            {
                case 1:
                    A_001();
                    break;
                case 2:
                    A_002();
                    break;
            }
        }

        UpdateNpcName();
	}
	
	public Vector3 GetCoord1()
	{
        Vector3 sTempVector = new Vector3(this.NpcInfo.mG_ACTION_INFO.mCoord_1[0], this.NpcInfo.mG_ACTION_INFO.mCoord_1[1], this.NpcInfo.mG_ACTION_INFO.mCoord_1[2]);
		return sTempVector;
	}
	
	public float GetObjectRadius()
	{
		// Scaled by 0.1 and halved: a data size of 10 gives a radius of 0.5.
		return (S03_DATA_OBJECT.Instance.GET_SIZE_1_WITH_NPC_DATA(this.NpcInfo.mIndex) * 0.1f) * 0.5f;
	}

    public float GetObjectHeight()
    {
        // Scaled by 0.1: a data size of 20 gives a height of 2, which UpdateNpcName adds to place
        // the plate.
        return S03_DATA_OBJECT.Instance.GET_SIZE_2_WITH_NPC_DATA(NpcInfo.mIndex) * 0.1f;
    }

    /// <summary>
    /// 오브젝트 모션을 설정한다.
    /// </summary>
    /// <param name="tCheckCrossFadeAnimation">크로스 페이드 여부, TRUE이면 트레지션 크로스 페이드 사용여부가 True일때만 트랜지션.</param>
	private void PLAY_MOTION(bool tCheckCrossFadeAnimation)
	{
		if (mObject != null)
		{
			mObject.GetComponent<Animation>().cullingType = AnimationCullingType.BasedOnRenderers;

            // A missing clip is loaded from data and added under its A_ name. Any exception from
            // adding it is discarded, and the check below then simply skips playback.
            if (mObject.GetComponent<Animation>().GetClip(MotionToString(NpcInfo.mG_ACTION_INFO.mIndex)) == null)
            {
				S03_DATA_OBJECT.Instance.LOAD_NPC_MOTION_OBJECT(S03_DATA_OBJECT.Instance.GET_3D_DATA_NUMBER_WITH_NPC_DATA(NpcInfo.mIndex),this.NpcInfo.mG_ACTION_INFO.mIndex);
                try
                {
					mObject.GetComponent<Animation>().AddClip(S03_DATA_OBJECT.Instance.GET_NPC_MOTION_OBJECT(S03_DATA_OBJECT.Instance.GET_3D_DATA_NUMBER_WITH_NPC_DATA(NpcInfo.mIndex),this.NpcInfo.mG_ACTION_INFO.mIndex) as AnimationClip, MotionToString(NpcInfo.mG_ACTION_INFO.mIndex));
                }
                catch (System.Exception)
                { }
			}
			
			if (mObject.GetComponent<Animation>().GetClip(MotionToString(NpcInfo.mG_ACTION_INFO.mIndex)) != null)
			{
                if (!tCheckCrossFadeAnimation)
				    mObject.GetComponent<Animation>().Play(MotionToString(NpcInfo.mG_ACTION_INFO.mIndex));
                else
                    mObject.GetComponent<Animation>().CrossFade(MotionToString(NpcInfo.mG_ACTION_INFO.mIndex));
			}
        }

        // Squared distance against 900 is the same 30-unit test without a square root; the sound
        // below uses the same test.
        if ((GetCoord1() - InGameManager.Instance.Players[0].GetCoord1()).sqrMagnitude < (30f * 30f))
        {
            InGameManager.Instance.CREATE_EFFECT_OBJECT((int)ActionCameType.MONSTER, 0, this.ClientIndex, (int)ObjectType.NPC, this.ObjectIndex, this.UniqueNumber, this.NpcInfo.mG_ACTION_INFO);
        }

        if ((GetCoord1() - InGameManager.Instance.Players[0].GetCoord1()).sqrMagnitude < (30f * 30f))
        {
			S01_GLOBAL_OBJECT.Instance.PLAY_3D_NPC_MOTION_SOUND( this.GetCoord1(), S03_DATA_OBJECT.Instance.GET_3D_DATA_NUMBER_WITH_NPC_DATA(NpcInfo.mIndex), this.NpcInfo.mG_ACTION_INFO.mIndex );
        }

        // Zeroing here restarts the clock that A_002 compares with the clip length.
        TimeForMotion = 0f;
	}

    public void HitEffect()
    {
        if ((GetCoord1() - InGameManager.Instance.Players[0].GetCoord1()).sqrMagnitude < (30f * 30f))
        {
            InGameManager.Instance.CREATE_EFFECT_OBJECT(10, 3, this.ClientIndex, (int)ObjectType.NPC, this.ObjectIndex, this.UniqueNumber, this.NpcInfo.mG_ACTION_INFO);
        }
    }
    	
	// 대기
	private void A_001()
	{
	}
	
	// 이동
	private void A_002()
	{
        AnimationClip sTempClip = mObject.GetComponent<Animation>().GetClip(MotionToString(NpcInfo.mG_ACTION_INFO.mIndex));
        // With no clip loaded, the move never ends by time here.
        if (sTempClip == null)
            return;
        float sTempValue = sTempClip.length;
        // Once accumulated Logic time reaches the clip length, for example 1.2 s against a 1.2 s
        // clip, the NPC switches to WAIT and crossfades into it.
        if (TimeForMotion >= sTempValue)
	    {
            NpcInfo.mG_ACTION_INFO.mIndex = ObjectActionType.WAIT;
            PLAY_MOTION(true);
	    }
	}  
	
	private void UpdateNpcName()
	{
		if (uiInfo == null || uiInfo.UIObj == null)
			return;
		// The plate anchor is the NPC's position raised by its data height.
		Vector3 sGetPosition = new Vector3(GetCoord1().x, GetObjectHeight() + GetCoord1().y, GetCoord1().z);
        // The point goes into the main camera's viewport and back out through the UI camera,
        // giving a position in UI space. A negative z means the point is behind the main camera,
        // and the plate is then hidden below.
        Vector3 sViewport = UICamera.mainCamera.ViewportToWorldPoint(Camera.main.WorldToViewportPoint(sGetPosition));
        if (sViewport.z >= 0f)
		{
            // Inside the range the plate is moved with a fixed offset and shown; otherwise control
            // falls through to hide it.
            if ((GetCoord1() - InGameManager.Instance.Players[0].GetCoord1()).sqrMagnitude < (30f * 30f))
            {
                // UIRoot Height 760
                uiInfo.UIObj.transform.position = new Vector3(sViewport.x - 0.15f, sViewport.y - 0.3f, 0f);
                if (null != uiInfo.UIObj && !uiInfo.UIObj.activeSelf)
                {
                    UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, uiInfo.UIObj);
                }
                return;
            }
		}

        if (null != uiInfo.UIObj && uiInfo.UIObj.activeSelf)
        {
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, uiInfo.UIObj);
        }
    }

    void setShadowState()
    {
        SkinnedMeshRenderer[] renderers = mObject.transform.GetComponentsInChildren<SkinnedMeshRenderer>();
        if(renderers == null) return;

        for (int i = 0; i < renderers.Length; i++)
        {
            if (shadowState)
            {
                // Renderers already in the wanted mode are skipped entirely, so receiveShadows is
                // only turned off on renderers this call changes.
                if (renderers[i].shadowCastingMode == UnityEngine.Rendering.ShadowCastingMode.On) continue;
                renderers[i].shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;
            }
            else
            {
                if (renderers[i].shadowCastingMode == UnityEngine.Rendering.ShadowCastingMode.Off) continue;
                renderers[i].shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
            }

            renderers[i].receiveShadows = false;
        }
    }

    public void ResetShadowCastState(bool shadowCastState)
    {
        // The renderers are reworked only when the setting actually changes and a skin exists.
        if (shadowState != shadowCastState)
        {
            this.shadowState = shadowCastState;
            if (null != mObject)
            {
                setShadowState();
            }
        }
        // The plate is hidden on every call; UpdateNpcName shows it again on the next Logic call
        // if the NPC is in range and in front of the camera.
        if (null != uiInfo && null != uiInfo.UIObj && uiInfo.UIObj.activeSelf)
        {
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, uiInfo.UIObj);
        }
    }

	//
	// MonsterBase Table 의 Motion 표기 수정 처리로 아바타와 표기가 같도록 변경함.
	// 기존 몬스터 A_000, A_001 은 A_001, A_002 로 변경되었음. 
	//
	// 기존 데이터를 사용하기 위해서는 MoutionToString(Index) 부분을 수정하면 되는디, 
	// 굳이 000 - 001 처리 하기 애매하여, 그대로 사용하기 위해 MonsterBase Table을 수정함.
	//
	private string MotionToString(int MotionIndex)
	{
		// D3 pads to three digits: index 1 gives A_001, and index 12 gives A_012.
		string sTempIndex = string.Format("A_{0:D3}", MotionIndex);
		return sTempIndex;
    }

}
