using UnityEngine;

public class UIToolTip : MonoBehaviour {

	public UILabel	LB_TooltipTitle;
	public UILabel	Lb_TooltipContent;
    public UILabel Lb_TooltipContent2;
    public UILabel Lb_TooltipContent3;
    public UILabel Lb_TooltipContent4;

	public enum TOOLTIPTYPE {
		COMBAT_EFFECT,			// 전투 효과 툴팁
        PREMIUM_DUNGEON         // 프리미엄 던전 툴팁
	}

    public string Content;
    public string Content_2;

    public string TitleContent;

    public TOOLTIPTYPE TooltipType;

    public UISprite _bgSpr;
    public UISprite[] _checkIconSpr;

    void OnEnable () {
        BroadCastMessenger.AddListener(EBroardMessageType.eUpdateUIRemainTimeTooltip, Set_Content2);
        Set_Content2();       
	}
    private void OnDisable()
    {
        BroadCastMessenger.RemoveListener(EBroardMessageType.eUpdateUIRemainTimeTooltip, Set_Content2);
    }

    public void Set_Content2()
    {
        if (TooltipType == TOOLTIPTYPE.PREMIUM_DUNGEON)
        {
            setPrimiumRemainTooltip();
            return;
        }

        if (null != Lb_TooltipContent && !Lb_TooltipContent.gameObject.activeSelf)
        {
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, Lb_TooltipContent.gameObject);
        }

        if (null != Lb_TooltipContent2 && !Lb_TooltipContent2.gameObject.activeSelf)
        {
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, Lb_TooltipContent2.gameObject);
        }

        int t = (int)UtilitySetting.SetRemainTime(S01_GLOBAL_OBJECT.Instance.mG_WORLD_INFO.mTribeOccupationBattleRewardTime).TotalSeconds;
        if (null != Lb_TooltipContent2)
            Lb_TooltipContent2.text = string.Format("남은 시간 : {0}:{1:D2}", t / 60, t % 60);
    }

    private void setPrimiumRemainTooltip()
    {
        if (null != LB_TooltipTitle)
        {            
            UtilitySetting.SET_LABEL_FIXCOLOR(LB_TooltipTitle, S03_DATA_OBJECT.Instance.GET_MESSAGE(585));
        }
        int Date = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mPremiumDungeonDate;
        int Time = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mPremiumDungeonTime;

        if (Date > 0 && Time > 0)
        {
            if (null != _bgSpr)
            {
                _bgSpr.SetDimensions(200, 145);
            }
            if (null != Lb_TooltipContent)
            {
                UtilitySetting.SET_LABEL_FIXCOLOR(Lb_TooltipContent, S03_DATA_OBJECT.Instance.GET_MESSAGE(587));
            }
            if (null != Lb_TooltipContent2)
            {
                UtilitySetting.SET_LABEL_FIXCOLOR(Lb_TooltipContent2, string.Format("{0}시간 {1:D2}분", Time / 60, Time % 60));
                UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, Lb_TooltipContent2.gameObject);
            }
            if (null != Lb_TooltipContent3)
            {
                UtilitySetting.SET_LABEL(Lb_TooltipContent3, S03_DATA_OBJECT.Instance.GET_MESSAGE(586), Color.cyan);
                UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, Lb_TooltipContent3.gameObject);
            }
            if (_checkIconSpr != null)
            {
                UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, _checkIconSpr[0].gameObject);
                UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, _checkIconSpr[1].gameObject);
            }
            if (null != Lb_TooltipContent4)
            {
                System.TimeSpan timeSpan = UtilitySetting.SetRemainTime(Date);
                if (timeSpan.TotalSeconds <= 0)
                {
                     UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, Lb_TooltipContent4.gameObject);
                }
                else
                {
                    UtilitySetting.SET_LABEL_FIXCOLOR(Lb_TooltipContent4, string.Format("{0:D2}일 {1:D2}시 {2:D2}분", timeSpan.Days, timeSpan.Hours, timeSpan.Minutes));
                    UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, Lb_TooltipContent4.gameObject);
                }
            }
        }            
        else if(Date > 0)
        {
            if (null != _bgSpr)
            {
                _bgSpr.SetDimensions(200, 90);
            }
            if (null != Lb_TooltipContent)
            {
                UtilitySetting.SET_LABEL(Lb_TooltipContent, S03_DATA_OBJECT.Instance.GET_MESSAGE(586), Color.cyan);
            }
            if (_checkIconSpr != null)
            {
                UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, _checkIconSpr[0].gameObject);
                UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, _checkIconSpr[1].gameObject);
            }
            if (null != Lb_TooltipContent2)
            {
                System.TimeSpan timeSpan = UtilitySetting.SetRemainTime(Date);
                if (timeSpan.TotalSeconds <= 0)
                {
                    UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, Lb_TooltipContent2.gameObject);
                }
                else
                {
                    UtilitySetting.SET_LABEL_FIXCOLOR(Lb_TooltipContent2, string.Format("{0:D2}일 {1:D2}시 {2:D2}분", timeSpan.Days, timeSpan.Hours, timeSpan.Minutes));
                    UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, Lb_TooltipContent2.gameObject);
                }
            }
            if (null != Lb_TooltipContent3)
            {
                UtilitySetting.SET_LABEL_FIXCOLOR(Lb_TooltipContent3, "");
                UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, Lb_TooltipContent3.gameObject);
            }
            if (null != Lb_TooltipContent4)
            {
                UtilitySetting.SET_LABEL_FIXCOLOR(Lb_TooltipContent4, "");
                UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, Lb_TooltipContent4.gameObject);
            }            
        }            
        else if(Time > 0)
        {
            if (null != _bgSpr)
            {
                _bgSpr.SetDimensions(200, 90);
            }
            if (null != Lb_TooltipContent)
            {
                UtilitySetting.SET_LABEL(Lb_TooltipContent, S03_DATA_OBJECT.Instance.GET_MESSAGE(587), Color.white);
            }
            if (_checkIconSpr != null)
            {
                UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, _checkIconSpr[0].gameObject);
                UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, _checkIconSpr[1].gameObject);
            }
            if (null != Lb_TooltipContent2)
            {
                UtilitySetting.SET_LABEL_FIXCOLOR(Lb_TooltipContent2, string.Format("{0}시간 {1:D2}분", Time / 60, Time % 60));
                UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, Lb_TooltipContent2.gameObject);
            }
            if (null != Lb_TooltipContent3)
            {
                UtilitySetting.SET_LABEL_FIXCOLOR(Lb_TooltipContent3, "");
                UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, Lb_TooltipContent3.gameObject);
            }
            if (null != Lb_TooltipContent4)
            {
                UtilitySetting.SET_LABEL_FIXCOLOR(Lb_TooltipContent4, "");
                UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, Lb_TooltipContent4.gameObject);
            }
        }
    }
}
