/*
 * Drives the death popup. SetActiveDeadCommonPopup fills in the countdown, the experience loss and
 * the lost-item slots from the values it is given. It then sets each of the three revive buttons
 * to enabled or grayed and shows the object. Initialize writes the fixed labels and hides the
 * popup, and Reset hides it again. Button states are set only in those two paths, so each OnClick
 * handler checks zone and inventory again before sending T_REVIVE with 0, 1 or 2.
 */
using UnityEngine;
using System.Collections.Generic;
using GlobalEnumList;

public class UIDeadPopup : MonoBehaviour {
	//DB_ITEM_ATLAS
	public UIAtlas[] ItemAtlas;

	public UILabel TitleLabel;
	//죽은후 부활대기 남은 시간.
	public UILabel DeadDelayTimerLabel;

	//잃은 경험치 정보(경험치명, 앞 수치 / 대상 경험치 퍼센트 %)
	public UILabel ContextExpLabel;
	public UILabel ContextExpValueLabel;

	//손실된 장비
	public UILabel ContextItemLabel;

	// 사망시 보여주는 정보
	public UILabel KillerLabel;
	public GameObject Obj_Killer;

	//부활 팝업이 나타났을때 로스트된 장비의 아이템뷰 루트
	public Transform ContextItemRoot;

	//mIndex 0 일때는 item view는 Inactive,
	//mIndex 0 보다 크면 index로 Icon Sprite Image Set
	public UISprite[] ItemIconSpr;
	public UISprite[] ItemBgIconSpr;

	//일반부활 수호부 라벨.
	public UILabel normalReviveBtnLabel;
	public UILabel expertReviveBtnLabel;
	public UILabel perfectReviveBtnLabel;
	//일반부활 수호부 사용 버튼.
	public BoxCollider normalReviveBtnCollider;
	public BoxCollider expertReviveBtnCollider;
	public BoxCollider perfectReviveBtnCollider;


	/// <summary>
	/// Call this before the popup is filled, once message data, avatar info and inventory are
	/// available; even the zero-value setup reads the level table and the inventory.
	/// </summary>
	public void Initialize()
	{
		initialize();
	}

	//popup close
	public void Reset()
	{
		reset();
	}

	//일반 부활
	public void OnClick_NORMAL_REVIVE()
	{
		// There is no check here because the button is clickable only while its collider is
		// enabled, and that happens only when cnt was 0 or less.
		S02_NETWORK_OBJECT.Instance.T_REVIVE(0);
	}

	//전문가 부활
	public void OnClick_EXPERT_REVIVE()
	{
		// Zone 22 blocks use only while mTribeOccupationBattleState is 2. The collider setup grays
		// this button in zone 22 whatever the state.
		if(S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER == 22 &&
		   S01_GLOBAL_OBJECT.Instance.mG_WORLD_INFO.mTribeOccupationBattleState == 2)
		{
			S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2("용폭진 진행중에는 수호부 사용이 불가합니다.",Color.red);
			return;
		}
		
		if(80 <= S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER &&
		   S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER <= 85)
		{
			S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2("세력쟁 진행중에는 수호부 사용이 불가합니다.",Color.red);
			return;
		}
		
		// Owning any one of these three items is enough to send the revive request.
		bool isExist = (UtilitySetting.IsContainInventoryInfo(1036,0) || 
		                UtilitySetting.IsContainInventoryInfo(1106,0) || 
		                UtilitySetting.IsContainInventoryInfo(1045,0));
		
		if(!isExist)
		{
			S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(513),Color.red);
		}
		else
		{
			S02_NETWORK_OBJECT.Instance.T_REVIVE(1);
		}
	}

	//천명사용 부활
	public void OnClick_PERFECT_REVIVE()
	{
		if(S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER == 22 && S01_GLOBAL_OBJECT.Instance.mG_WORLD_INFO.mTribeOccupationBattleState == 2)
		{
			S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2("용폭진 진행중에는 천명수호부 사용이 불가합니다.",Color.red);
			return;
		}
		
		// The inventory result is computed first but is used only when the zone test below passes.
		bool isExist = (UtilitySetting.IsContainInventoryInfo(1107, 0) || 
		                UtilitySetting.IsContainInventoryInfo(1037, 0) ||
		                UtilitySetting.IsContainInventoryInfo(1043, 0));
		
		// The first half repeats the test above, which already returned, so this branch catches
		// zones 80 to 85 and reports through SHOW_MESSAGE_1 rather than the red variant.
		if( (S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER == 22 && S01_GLOBAL_OBJECT.Instance.mG_WORLD_INFO.mTribeOccupationBattleState == 2) ||
		    (80 <= S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER && S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER <= 85) )
		{		
			S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1("이 장소에서는 천명수호부 사용이 불가합니다.");
		}
		else if(!isExist)
		{
			S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(513), Color.red);
		}
		else
		{
			S02_NETWORK_OBJECT.Instance.T_REVIVE(2);
		}
		
	}

	/// <summary>
	/// cnt is the remaining delay in seconds, and any positive value grays all three buttons. Lost
	/// equipment is shown only when outlawPoint is positive and loseItems is not empty. Every
	/// label, slot and button is set before setActivate makes the object visible.
	/// </summary>
	public void SetActiveDeadCommonPopup(
		int mExperiencePenalty, 
		int outlawPoint, 
		List<ITEM_FACTOR> loseItems,
		int cnt)
	{		
		setDeadDelayLabel			(cnt);
		setContextExpValueLabel		(mExperiencePenalty);

		if(outlawPoint > 0)
		{
			if(loseItems.Count <=0)
			{
				setContextItemRoot(false);
			}
			else
			{
				setLoseItem		(loseItems);
				setContextItemRoot	(true);
			}
		}
		else
		{
			setContextItemRoot	(false);
		}
		
		setActiveNormalReviveBtnCollider(cnt);
		setActiveExpertReviveBtnCollider(cnt);
		setActivePerfectReviveBtnCollider(cnt, mExperiencePenalty);

		// Killer info is read only on a call with cnt equal to 5. The global is then cleared, so a
		// later call with cnt 5 hides the killer row unless a new killer has been recorded.
		if ( cnt == 5 )
		{
			Set_Killer();
			S01_GLOBAL_OBJECT.Instance.Killer = null;
		}

		setActivate					(true);
	}	

	//title label sets.
	private void initialize()
	{
		setTitleLabel();		
		// A zero delay enables the normal button, while expert and perfect depend on inventory and
		// zone. The zero penalty passed on the next calls always grays perfect revive.
		setDeadDelayLabel			(0);
		setContextExpLabel();
		setContextExpValueLabel		(0);
		setContextItemLabel();
		setNormalReviveBtnLabel();
		setExpertReviveBtnLabel();
		setPerpectReviveBtnLabel();
		setActiveNormalReviveBtnCollider(0);
		setActiveExpertReviveBtnCollider(0);
		setActivePerfectReviveBtnCollider(0,0);
		// Ends hidden; only SetActiveDeadCommonPopup shows the popup.
		reset						();
	}
	
	private void setTitleLabel()
	{
		if(null != this.TitleLabel)
		{
			UtilitySetting.SET_LABEL(this.TitleLabel,	
			                         S03_DATA_OBJECT.Instance.GET_MESSAGE(508), Color.yellow);
		}
	}
	
	private void setDeadDelayLabel(int cnt)
	{
		if(null != this.DeadDelayTimerLabel)
		{
			// n0 groups digits with no decimals, e.g. 1234 shows as "1,234 초" under a culture that
			// uses commas.
			UtilitySetting.SET_LABEL(this.DeadDelayTimerLabel,
			                         string.Format("{0:n0} 초",cnt),
			                         Color.yellow);
		}
	}
	
	private void setContextExpLabel()
	{
		if(null != this.ContextExpLabel)
		{
			UtilitySetting.SET_LABEL(this.ContextExpLabel,	
			                         S03_DATA_OBJECT.Instance.GET_MESSAGE(509),
			                         new Color(255.0f/255.0f, 198.0f/255.0f, 2.0f/255.0f, 255.0f/255.0f));
		}
	}

	private void setContextExpValueLabel(int exp)
	{
		if(null != this.ContextExpValueLabel)
		{
			// The two factors of 100 cancel, so percent is the penalty as a fraction of the
			// experience needed at the current level; e.g. 500 of 10000 gives 0.05, shown as "500
			// (5.00%)".
			float percent = ( exp * 100.0f) / (S03_DATA_OBJECT.Instance.GET_LEVEL_UP_EXPERIENCE_WITH_LEVEL_DATA(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mLevel) * 100.0f);
			// Caps the fraction at 0.1, so 2000 of 10000 (0.2) is shown as "2,000 (10.00%)".
			if(percent >= 0.1f)
				percent = 0.1f;
			UtilitySetting.SET_LABEL(this.ContextExpValueLabel,	
			                         string.Format("{0:n0} ({1:F2}%)",exp, percent * 100),
			                         new Color(255.0f/255.0f, 198.0f/255.0f, 2.0f/255.0f, 255.0f/255.0f));
		}
	}
	
	private void setContextItemLabel()
	{
		if(null != this.ContextItemLabel)
		{
			UtilitySetting.SET_LABEL(this.ContextItemLabel,	
			                         "장비 손실",
			                         new Color(255.0f/255.0f, 198.0f/255.0f, 2.0f/255.0f, 255.0f/255.0f));
		}
	}
		
	private void setNormalReviveBtnLabel()
	{
		if(null != this.normalReviveBtnLabel)
		{
			UtilitySetting.SET_LABEL(this.normalReviveBtnLabel,
			                         S03_DATA_OBJECT.Instance.GET_MESSAGE(511),
			                         Color.white);
		}
	}
	
	private void setExpertReviveBtnLabel()
	{
		if(null != this.expertReviveBtnLabel)
		{
			UtilitySetting.SET_LABEL(this.expertReviveBtnLabel,
			                         S03_DATA_OBJECT.Instance.GET_NAME_WITH_ITEM_DATA(1106),
			                         Color.white);
		}
	}

	private void setPerpectReviveBtnLabel()
	{
		if(null != this.perfectReviveBtnLabel)
		{
			UtilitySetting.SET_LABEL(this.perfectReviveBtnLabel,
			                         S03_DATA_OBJECT.Instance.GET_NAME_WITH_ITEM_DATA(1107),
			                         Color.white);
		}
	}
	
	private void setContextItemRoot(bool isActive)
	{
		// ContextItemRoot must be assigned, because its gameObject is read directly.
		UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, this.ContextItemRoot.gameObject);
	}
	
	
	//일반부활수호부 컬라이더 활성화, 비활성화
	private void setActiveNormalReviveBtnCollider(int cnt)
	{
		// The gray or white tint goes to the UISprite on the collider's GameObject, so that
		// component must exist there.
		if(null != this.normalReviveBtnCollider)
		{
			if(cnt>0)
			{
				this.normalReviveBtnCollider.enabled = false;
				this.normalReviveBtnCollider.GetComponent<UISprite>().color = Color.gray;
			}
			else
			{
				this.normalReviveBtnCollider.enabled = true;
				this.normalReviveBtnCollider.GetComponent<UISprite>().color = Color.white;
			}
		}
	}
	
	//전문가부활수호부 컬라이더 활성화, 비활성화
	private void setActiveExpertReviveBtnCollider(int cnt)
	{
		if(null == this.expertReviveBtnCollider)
			return;
		
		// Enabled only when cnt is 0 or less, one of the three items is owned, and the zone is
		// outside 22, 70 to 72 and 80 to 85; every other path grays the button.
		if(cnt<=0)
		{
			if(UtilitySetting.IsContainInventoryInfo(1036, 0) || 
			   UtilitySetting.IsContainInventoryInfo(1106, 0) || 
			   UtilitySetting.IsContainInventoryInfo(1045, 0))
			{
				if(S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER == 22 || 
				   (80 <= S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER && S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER <= 85) ||
				   (70 <= S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER && S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER <= 72))
				{
					this.expertReviveBtnCollider.enabled = false;
					this.expertReviveBtnCollider.GetComponent<UISprite>().color = Color.gray;
				}
				else
				{
					this.expertReviveBtnCollider.enabled = true;
					this.expertReviveBtnCollider.GetComponent<UISprite>().color = Color.white;
				}
			}
			else
			{
				this.expertReviveBtnCollider.enabled = false;
				this.expertReviveBtnCollider.GetComponent<UISprite>().color = Color.gray;
			}
				
		}
		else
		{
			this.expertReviveBtnCollider.enabled = false;
			this.expertReviveBtnCollider.GetComponent<UISprite>().color = Color.gray;
		}
	}
	
	//천명부활수호부 컬라이더 활성화, 비활성화
	private void setActivePerfectReviveBtnCollider(int cnt, int mExperiencePenalty)
	{
		if(null == this.perfectReviveBtnCollider)
			return;
		
		// Enabled only when cnt is 0 or less, one of its three items is owned, the penalty is
		// positive, and the zone is neither 22 nor 70 to 72. Zones 80 to 85 are not grayed here;
		// the click handler rejects them.
		if(cnt<=0)
		{
			if(UtilitySetting.IsContainInventoryInfo(1107, 0) || 
			   UtilitySetting.IsContainInventoryInfo(1037, 0) || 
			   UtilitySetting.IsContainInventoryInfo(1043, 0))
			{
				// A penalty of 0 or less grays the button even when the item is owned.
				if(0 >= mExperiencePenalty)
				{
					this.perfectReviveBtnCollider.enabled = false;
					this.perfectReviveBtnCollider.GetComponent<UISprite>().color = Color.gray;
				}
				else
				{
					if(S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER == 22 ||
					   (70 <= S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER && S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER <= 72))
					{
						this.perfectReviveBtnCollider.enabled = false;
						this.perfectReviveBtnCollider.GetComponent<UISprite>().color = Color.gray;
					}
					else
					{
						this.perfectReviveBtnCollider.enabled = true;
						this.perfectReviveBtnCollider.GetComponent<UISprite>().color = Color.white;
					}
				}
			}
			else
			{
				this.perfectReviveBtnCollider.enabled = false;
				this.perfectReviveBtnCollider.GetComponent<UISprite>().color = Color.gray;
			}
			
		}
		else
		{
			this.perfectReviveBtnCollider.enabled = false;
			this.perfectReviveBtnCollider.GetComponent<UISprite>().color = Color.gray;
		}
	}
	
	private void setLoseItem(List<ITEM_FACTOR> loseItems)
	{
		if(null == loseItems)
			return;

		//Server에서 각 줄에 인벤토리에 있는 Index가 0인 데이터가 뛰어서 들어오기때문에 예외처리 필요.
		loseItems.RemoveAll(x => x.mIndex == 0);

		// When there are more lost items than slots, only as many items as there are slots are
		// shown.
		if(null != this.ItemBgIconSpr)
		{
			for(int n = 0; n < this.ItemBgIconSpr.Length; ++n)
			{
				// Slots past the end of the list are hidden, and the mIndex test also hides
				// negative indices.
				if(loseItems.Count <= n || loseItems[n].mIndex <= 0)	//손실한 아이템이 없을경우
				{
					this.ItemBgIconSpr[n].gameObject.SetActive(false);
					this.ItemIconSpr[n].gameObject.SetActive(false);
				}
				else
				{
                    this.ItemBgIconSpr[n].gameObject.SetActive(true);
                    this.ItemIconSpr[n].gameObject.SetActive(true);

					//바닥.
					if(null != this.ItemBgIconSpr)
					{
						//아틀라스 ItemAtlas에 준비.
						this.ItemBgIconSpr[n].atlas			= this.ItemAtlas[7];
						// The background sprite comes from atlas 7 and the item grade; e.g. grade
						// 3 gives UI_SLOT_ITEM03.
						this.ItemBgIconSpr[n].spriteName	= string.Format("UI_SLOT_ITEM0{0}", UtilitySetting.GetItemGrade(loseItems[n].mIndex));
					}

					if(null != this.ItemIconSpr)
					{
						//아틀라스 각 종류별.
						this.ItemIconSpr[n].atlas = this.Get_EquipIcon_Atals(loseItems[n].mIndex);
						// The atlas set above is null for unmapped equip types; the sprite name
						// comes from the item's 2D data number.
						this.ItemIconSpr[n].spriteName		= UtilitySetting.GET_ITEM_2DSPR_NAME(S03_DATA_OBJECT.Instance.GET_2D_DATA_NUMBERE_WITH_ITEM_DATA(loseItems[n].mIndex));
					}
				}
			}
		}
	}


	/// <summary>
	/// Maps the item's equip type to an ItemAtlas slot. For example, types 10 to 15 share slot 6
	/// with type 1, and types 2 and 6 share slot 4. Types below 1, type 8 and types above 15 return
	/// null.
	/// </summary>
	public UIAtlas Get_EquipIcon_Atals(int itemIndex)
	{
		int itemtype = S03_DATA_OBJECT.Instance.GET_EQUIP_INFO_2_WITH_ITEM_DATA(itemIndex);

		if (itemtype < 1)
		{
			return null;
		}
		
		switch (itemtype)
		{
		case 1: case 10: case 11: case 12: case 13: case 14: case 15:
			return this.ItemAtlas[6];
		case 2: case 6:
			return this.ItemAtlas[4];
		case 3:
			return this.ItemAtlas[5];
		case 4:
			return this.ItemAtlas[1];
		case 5:
			return this.ItemAtlas[2];
		case 7:
			return this.ItemAtlas[3];
		case 9:
			return this.ItemAtlas[0];
		default:
			return null;
		}
	}
	private void setActivate(bool isActive)
	{
		UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, this.gameObject);
	}
	
	private void reset()
	{
		this.setActivate(false);
	}

	/// <summary>
	/// Obj_Killer is shown only when a killer is recorded and its HitSort is 1; otherwise it is
	/// hidden.
	/// </summary>
	private void Set_Killer()
	{
		KillerInfo info = S01_GLOBAL_OBJECT.Instance.Killer;
		if ( info == null )
		{
			this.Obj_Killer.SetActive(false);
		}
		else
		{
			if (info.HitSort != 1)
			{
				this.Obj_Killer.SetActive(false);
			}
			else
			{
				this.Obj_Killer.SetActive(true);
				// Tribes 1 and 2 each get their own label color, and any other tribe value gets
				// red.
				if ( info.Tribe == 1 )
				{
					this.KillerLabel.color = new Color32(0,107,255,255);
				}
				else if ( info.Tribe == 2 )
				{
					this.KillerLabel.color = new Color32(101,0,255,255);
				}
				else
				{
					this.KillerLabel.color = new Color32(186,0,0,255);
				}

				// A non-empty guild name goes in brackets before the avatar name, e.g.
				// "[Guild]Name".
				if (info.GuildName != string.Empty)
				{
					this.KillerLabel.text = string.Format("[{0}]{1}",info.GuildName,info.AvatarName);
				}
				else
				{
					this.KillerLabel.text = string.Format("{0}",info.AvatarName);
				}
			}
		}
	}
}
