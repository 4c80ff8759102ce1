/*
 * Drives an options panel of on/off toggles for shadows, effects, environment effects, battle HUD
 * and EXP effects, effect sound, background music, push and night push. InitializeContents fills
 * the title and description labels from the message table, then passes each stored value from
 * OptionData through the matching set...Enable method. The click handlers pass the negated stored
 * value through those same methods. Each of them recolors the button background, rewrites the
 * button caption, writes the value into OptionData.Instance.OptionSetting and saves it, and some
 * also apply it at once to InGameManager or the music player.
 */
#pragma warning disable

using UnityEngine;

public class DefaultOptionSetting : UIObjContents
{
    /// <summary>
    /// Title labels, one per option, whose text comes from GET_MESSAGE during initialize. Every
    /// label and sprite field in this class may be left null, because each place that writes to one
    /// checks for null first.
    /// </summary>
    public UILabel ShadowLabel;
    public UILabel EffectLabel;
    public UILabel EnviromentLabel;
    public UILabel BattleHudLabel;
    public UILabel EffectSoundLabel;
    public UILabel BgmSoundLabel;
    public UILabel PushLabel;
    public UILabel NightPushLabel;

    /// <summary>
    /// Description labels shown with each title, also filled once during initialize and not touched
    /// by the toggles.
    /// </summary>
    public UILabel ShadowDescLabel;
    public UILabel EffectDescLabel;
    public UILabel EnviromentDescLabel;
    public UILabel BattleHudDescLabel;
    public UILabel EffectSoundDesclabel;
    public UILabel BgmSoundDescLabel;
    public UILabel PushDescLabel;
    public UILabel NightPushDescLabel;

    /// <summary>
    /// Button caption labels, rewritten on every toggle. The battle HUD and battle EXP captions use
    /// the prefix-plus-suffix form from setBtnShowOffOptionEnable, and the rest use the shared
    /// on/off text from setBtnEnableLabel.
    /// </summary>
    public UILabel ShadowBtnLabel;
    public UILabel EffectBtnLabel;
    public UILabel EnviromentBtnLabel; 
    public UILabel BattleHudBtnLabel; 
    /// <summary>
    /// Has no title or description counterpart, so its text is set only when
    /// setBattleExpEffectEnable runs.
    /// </summary>
    public UILabel BattleExpBtnLabel; 
    public UILabel EffectSoundBtnLabel;
    public UILabel BgmSoundBtnLabel;
    public UILabel PushBtnLabel;
    public UILabel NightPushBtnLabel;

    /// <summary>
    /// Button backgrounds whose sprite is switched between the blue and red sprite names by
    /// setOptionBtnEnable.
    /// </summary>
    public UISprite ShadowBtnBGSpr;
    public UISprite EffectBtnBGSpr;
    public UISprite EnviromentBtnBGSprLOW;
    public UISprite EnviromentBtnBGSprMIDDLE;
    public UISprite EnviromentBtnBGSprHIGH;
    public UISprite BattleHudEffectBGSpr;
    public UISprite BattleExpEffectBGSpr;
    public UISprite EffectSoundBtnBGSpr;
    public UISprite BgmSoundBtnBGSpr;
    public UISprite PushBtnBGSpr;
    public UISprite NightPushBtnBGSpr;

    /// <summary>
    /// Pattern shared by the toggling click handlers: play the UI sound, read the stored value, and
    /// pass its negation to the setter, which saves it. Because the stored value is read again on
    /// each click, two clicks bring the option back to its starting value.
    /// </summary>
    public void OnClickShadowEnable()
    {
        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(3);

        setShadowOptionEnable(!OptionData.Instance.OptionSetting.GetEnableShadow());
    }

    public void OnClickEffectEnable()
    {
        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(3);

        setEffectOptionEnable(!OptionData.Instance.OptionSetting.GetEnableEffect());
    }

    public void OnClickEnviromentEnableLow()
    {
        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(3);

        setEnviromentEnable(!OptionData.Instance.OptionSetting.GetEnableEnviromentEffect());
    }
    public void OnClickEnviromentEnableMiddle()
    {
        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(3);
    }
    public void OnClickEnviromentEnableHigh()
    {
        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(3);
    }

    public void OnClickBattleHudEnable()
    {
        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(3);

        setBattleHudEffectEnable(!OptionData.Instance.OptionSetting.GetEnableBattleHudEffect());
    }

    public void OnClickBattleExpEnable()
    {
        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(3);

        setBattleExpEffectEnable(!OptionData.Instance.OptionSetting.GetEnableBattleExpEffect());
    }

    public void OnClickEffectSoundEnable()
    {
        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(3);

        setEffectSoundOptionEnable(!OptionData.Instance.OptionSetting.GetEnableEffectSound());
    }

    /// <summary>
    /// Unlike most toggles, the setter reached from here also starts or stops music immediately, in
    /// addition to saving.
    /// </summary>
    public void OnClickBgmSoundEnable()
    {
        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(3);

        setBgmSoundOptionEnable(!OptionData.Instance.OptionSetting.GetEnableBgmSound());
    }

    public void OnClickPushEnable()
    {
        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(3);

        setPushOptionEnable(!OptionData.Instance.OptionSetting.GetEnablePush());
    }

    public void OnClickNightPushEnable()
    {
        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(3);

        setNightPushOptionEnable(!OptionData.Instance.OptionSetting.GetEnableNightPush());
    }
    /// <summary>
    /// Local setup runs before base.InitializeContents, so labels and button states are already in
    /// place when the base class continues.
    /// </summary>
    public override void InitializeContents()
    {
        initialize();

        base.InitializeContents();
    }

    public override void Reset(int type = 0)
    {
        reset();

        base.Reset();
    }

    /// <summary>
    /// Labels are set first, then button states. Because the states go through the same
    /// set...Enable methods the clicks use, opening the panel saves each option again (nine
    /// SaveOptionSettingData calls), reapplies shadow and environment state to InGameManager, and
    /// restarts or stops BGM for the current zone.
    /// </summary>
    private void initialize()
    {
        // 1. 레이블 설정
        setShadowOptionLabel();
        setEffectOptionLabel();
        setEnviromentOptionLabel();
        setBattleHudOptionLabel();
        setEffectSoundOptionLabel();
        setBgmSoundOptionLabel();
        setPushOptionLabel();
        setNightPushOptionLabel();

        // 2. 옵션 버튼 셋팅
        if (OptionData.Instance != null &&
            OptionData.Instance.OptionSetting != null)
        {
            setShadowOptionEnable(OptionData.Instance.OptionSetting.GetEnableShadow());
            setEffectOptionEnable(OptionData.Instance.OptionSetting.GetEnableEffect());
            setEnviromentEnable(OptionData.Instance.OptionSetting.GetEnableEnviromentEffect());
            setBattleHudEffectEnable(OptionData.Instance.OptionSetting.GetEnableBattleHudEffect());
            // No label setter exists for battle EXP, so this call is what gives BattleExpBtnLabel
            // its text.
            setBattleExpEffectEnable(OptionData.Instance.OptionSetting.GetEnableBattleExpEffect());
            setEffectSoundOptionEnable(OptionData.Instance.OptionSetting.GetEnableEffectSound());
            setBgmSoundOptionEnable(OptionData.Instance.OptionSetting.GetEnableBgmSound());
            setPushOptionEnable(OptionData.Instance.OptionSetting.GetEnablePush());
            setNightPushOptionEnable(OptionData.Instance.OptionSetting.GetEnableNightPush());
        }

    }
    
    /// <summary>
    /// Fills the title and description, and sets the caption from the stored value.
    /// setShadowOptionEnable writes the same caption again, so when initialize reaches step 2 the
    /// caption shown is the one written there.
    /// </summary>
    private void setShadowOptionLabel()
    {
        if (null != ShadowLabel)
            UtilitySetting.SET_LABEL(ShadowLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(211), Color.white);
        
        if (null != ShadowDescLabel)
            UtilitySetting.SET_LABEL(ShadowDescLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(212), Color.white);

        if (null != ShadowBtnLabel)
            setBtnEnableLabel(OptionData.Instance.OptionSetting.GetEnableShadow(), ShadowBtnLabel);
    }

    private void setEffectOptionLabel()
    {
        if (null != EffectLabel)
            UtilitySetting.SET_LABEL(EffectLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(213), Color.white);
     
        if (null != EffectDescLabel)
            UtilitySetting.SET_LABEL(EffectDescLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(214), Color.white);

        if (null != EffectBtnLabel)
            setBtnEnableLabel(OptionData.Instance.OptionSetting.GetEnableEffect(), EffectBtnLabel);
    }

    private void setEnviromentOptionLabel()
    {
        if (null != EnviromentLabel)
            UtilitySetting.SET_LABEL(EnviromentLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(450), Color.white);

        if (null != EnviromentDescLabel)
            UtilitySetting.SET_LABEL(EnviromentDescLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(451), Color.white);

        if (null != EnviromentBtnLabel)
            setBtnEnableLabel(OptionData.Instance.OptionSetting.GetEnableEnviromentEffect(), EnviromentBtnLabel);
    }

    /// <summary>
    /// Writes BattleHudBtnLabel with the plain on/off text, but setBattleHudEffectEnable later
    /// overwrites it with the prefix-plus-suffix form, so after initialize the panel shows the
    /// latter.
    /// </summary>
    private void setBattleHudOptionLabel()
    {
        if (null != BattleHudLabel)
            UtilitySetting.SET_LABEL(BattleHudLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(522), Color.white);

        if (null != BattleHudDescLabel)
            UtilitySetting.SET_LABEL(BattleHudDescLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(523), Color.white);

        if (null != BattleHudBtnLabel)
            setBtnEnableLabel(OptionData.Instance.OptionSetting.GetEnableBattleHudEffect(), BattleHudBtnLabel);
    }

    private void setEffectSoundOptionLabel()
    {
        if (null != EffectSoundLabel)
            UtilitySetting.SET_LABEL(EffectSoundLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(215), Color.white);
        
        if (null != EffectSoundDesclabel)
            UtilitySetting.SET_LABEL(EffectSoundDesclabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(216), Color.white);

        if (null != EffectSoundBtnLabel)
            setBtnEnableLabel(OptionData.Instance.OptionSetting.GetEnableEffectSound(), EffectSoundBtnLabel);
    }

    private void setBgmSoundOptionLabel()
    {
        if (null != BgmSoundLabel)
            UtilitySetting.SET_LABEL(BgmSoundLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(217), Color.white);

        if (null != BgmSoundDescLabel)
            UtilitySetting.SET_LABEL(BgmSoundDescLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(218), Color.white);

        if (null != BgmSoundBtnLabel)
            setBtnEnableLabel(OptionData.Instance.OptionSetting.GetEnableBgmSound(), BgmSoundBtnLabel);
    }

    private void setPushOptionLabel()
    {
        if (null != PushLabel)
            UtilitySetting.SET_LABEL(PushLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(567), Color.white);

        if (null != PushDescLabel)
            UtilitySetting.SET_LABEL(PushDescLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(220), Color.white);

        if (null != PushBtnLabel)
            setBtnEnableLabel(OptionData.Instance.OptionSetting.GetEnablePush(), PushBtnLabel);
    }

    private void setNightPushOptionLabel()
    {
        if (null != NightPushLabel)
            UtilitySetting.SET_LABEL(NightPushLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(539), Color.white);

        if (null != NightPushDescLabel)
            UtilitySetting.SET_LABEL(NightPushDescLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(538), Color.white);

        if (null != NightPushBtnLabel)
            setBtnEnableLabel(OptionData.Instance.OptionSetting.GetEnableNightPush(), NightPushBtnLabel);
    }

    // 실 세팅
    private void setShadowOptionEnable(bool isActive)
    {
        // 1. 버튼 활성화
        setOptionBtnEnable(ShadowBtnBGSpr, isActive);

        // 2. 버튼 글자 설정
        setBtnEnableLabel(isActive, ShadowBtnLabel);

        // 3. 상태 저장
        if (OptionData.Instance != null &&
            OptionData.Instance.OptionSetting != null)
        {
            // Persisting happens on every toggle, not once when the panel closes, so each click
            // writes the whole option data.
            OptionData.Instance.OptionSetting.SetEnableShadow(isActive);
            OptionData.Instance.SaveOptionSettingData();
        }

        // 4. 그림자 셋팅
        if (null != InGameManager.Instance)
        {
            // Reads back the stored value instead of using isActive. Because SetEnableShadow ran
            // just above, the two agree; for example, a click that turns shadows off passes false
            // here.
            InGameManager.Instance.SetShadowState(OptionData.Instance.OptionSetting.GetEnableShadow());
        }
    }

    /// <summary>
    /// This option is only reflected in the UI and storage; nothing in this method applies it to
    /// the running game.
    /// </summary>
    private void setEffectOptionEnable(bool isActive)
    {
        // 1. 버튼 활성화
        setOptionBtnEnable(EffectBtnBGSpr, isActive);

        // 2. 버튼 글자 설정
        setBtnEnableLabel(isActive, EffectBtnLabel);

        // 3. 상태 저장
        if (OptionData.Instance != null &&
            OptionData.Instance.OptionSetting != null)
        {
            OptionData.Instance.OptionSetting.SetEnableEffect(isActive);
            OptionData.Instance.SaveOptionSettingData();
        }
    }
    /// <summary>
    /// Recolors only the LOW button background. After saving, pushes the stored value to
    /// InGameManager's environment state when an InGameManager instance exists, in the same way the
    /// shadow setter does.
    /// </summary>
    private void setEnviromentEnable(bool isActive)
    {
        // 1. 버튼 활성화
        setOptionBtnEnable(EnviromentBtnBGSprLOW, isActive);

        // 2. 버튼 글자 설정
        setBtnEnableLabel(isActive, EnviromentBtnLabel);

        // 3. 상태 저장
        if (OptionData.Instance != null &&
            OptionData.Instance.OptionSetting != null)
        {
            OptionData.Instance.OptionSetting.SetEnableEnviromentEffect(isActive);
            OptionData.Instance.SaveOptionSettingData();
        }
        // 4. 배경 파티클 셋팅
        if (null != InGameManager.Instance)
        {
            InGameManager.Instance.SetEnviromentState(OptionData.Instance.OptionSetting.GetEnableEnviromentEffect());
        }
    }

    /// <summary>
    /// The caption is message 527 followed directly by message 524 when on, or by 525 when off.
    /// </summary>
    private void setBattleHudEffectEnable(bool isActive)
    {
        // 1. 버튼 활성화
        setOptionBtnEnable(BattleHudEffectBGSpr, isActive);

        // 2. 버튼 글자 설정
        setBtnShowOffOptionEnable(isActive, 527, BattleHudBtnLabel);

        // 3. 상태 저장
        if (OptionData.Instance != null &&
            OptionData.Instance.OptionSetting != null)
        {
            OptionData.Instance.OptionSetting.SetEnableBattleHudEffect(isActive);
            OptionData.Instance.SaveOptionSettingData();
        }
    }

    /// <summary>
    /// Same caption scheme as the battle HUD setter, but with message 526 as the prefix.
    /// </summary>
    private void setBattleExpEffectEnable(bool isActive)
    {
        // 1. 버튼 활성화
        setOptionBtnEnable(BattleExpEffectBGSpr, isActive);

        // 2. 버튼 글자 설정
        setBtnShowOffOptionEnable(isActive, 526, BattleExpBtnLabel);

        // 3. 상태 저장
        if (OptionData.Instance != null &&
            OptionData.Instance.OptionSetting != null)
        {
            OptionData.Instance.OptionSetting.SetEnableBattleExpEffect(isActive);
            OptionData.Instance.SaveOptionSettingData();
        }
    }

    private void setEffectSoundOptionEnable(bool isActive)
    {
        // 1. 버튼 활성화
        setOptionBtnEnable(EffectSoundBtnBGSpr, isActive);

        // 2. 버튼 글자 설정
        setBtnEnableLabel(isActive, EffectSoundBtnLabel);

        // 3. 상태 저장
        if (OptionData.Instance != null &&
            OptionData.Instance.OptionSetting != null)
        {
            OptionData.Instance.OptionSetting.SetEnableEffectSound(isActive);
            OptionData.Instance.SaveOptionSettingData();
        }
    }

    /// <summary>
    /// Besides the usual sprite, caption and save steps, enabling picks a BGM track from the
    /// current zone number and plays it with true as the second argument; disabling stops BGM.
    /// </summary>
    private void setBgmSoundOptionEnable(bool isActive)
    {
        // 1. 버튼 활성화
        setOptionBtnEnable(BgmSoundBtnBGSpr, isActive);

        // 2. 버튼 글자 설정
        setBtnEnableLabel(isActive, BgmSoundBtnLabel);

        // 3. 상태 저장
        if (OptionData.Instance != null &&
            OptionData.Instance.OptionSetting != null)
        {
            OptionData.Instance.OptionSetting.SetEnableBgmSound(isActive);
            OptionData.Instance.SaveOptionSettingData();
        }

        // 3-1. 음악 재생
        if (true == isActive)
        {
            // Zones are mapped to tracks in this order: 50–64, 80–85 and 86–94 share track 50;
            // 70–78 use 70; each of the groups 23/29/35, 24/30/36, 26/32/38, 27/33/39 and 28/34/40
            // plays the track of its first zone; any other zone plays its own number. For example,
            // zone 57 plays 50, zone 33 plays 27, and zone 79 or 12 plays itself. The ranges and
            // groups do not overlap, so the order of the checks does not change the result.
            if( 50 <= S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER && S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER <= 64 )
            {
                S01_GLOBAL_OBJECT.Instance.PLAY_BGM_SOUND(50, true);
            }
            else if(80 <= S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER && S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER <= 85 )
            {
                S01_GLOBAL_OBJECT.Instance.PLAY_BGM_SOUND(50, true);
            }
            else if (86 <= S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER && S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER <= 94 )
            {
                S01_GLOBAL_OBJECT.Instance.PLAY_BGM_SOUND(50, true);
            }
            else if (70 <= S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER && S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER <= 78 )
            {
                S01_GLOBAL_OBJECT.Instance.PLAY_BGM_SOUND(70, true);
            }
            else if (S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER == 23 || S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER == 29 || S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER == 35)
            {
                S01_GLOBAL_OBJECT.Instance.PLAY_BGM_SOUND(23, true);
            }
            else if (S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER == 24 || S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER == 30 || S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER == 36)
            {
                S01_GLOBAL_OBJECT.Instance.PLAY_BGM_SOUND(24, true);
            }
            else if (S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER == 26 || S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER == 32 || S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER == 38)
            {
                S01_GLOBAL_OBJECT.Instance.PLAY_BGM_SOUND(26, true);
            }
            else if (S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER == 27 || S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER == 33 || S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER == 39)
            {
                S01_GLOBAL_OBJECT.Instance.PLAY_BGM_SOUND(27, true);
            }
            else if (S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER == 28 || S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER == 34 || S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER == 40)
            {
                S01_GLOBAL_OBJECT.Instance.PLAY_BGM_SOUND(28, true);
            }
            else
            {
                S01_GLOBAL_OBJECT.Instance.PLAY_BGM_SOUND(S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER, true);
            }
        }
        else
        {
            // Playback stops right away, after the saved value has already been set to off.
            S01_GLOBAL_OBJECT.Instance.STOP_BGM_SOUND();
        }
    }

    /// <summary>
    /// Push settings are only stored and saved here; nothing in this class schedules or cancels
    /// notifications.
    /// </summary>
    private void setPushOptionEnable(bool isActive)
    {
        // 1. 버튼 활성화
        setOptionBtnEnable(PushBtnBGSpr, isActive);

        // 2. 버튼 글자 설정
        setBtnEnableLabel(isActive, PushBtnLabel);

        // 3. 상태 저장
        if (OptionData.Instance != null &&
            OptionData.Instance.OptionSetting != null)
        {
            OptionData.Instance.OptionSetting.SetEnablePush(isActive);
            OptionData.Instance.SaveOptionSettingData();
        }
    }

    private void setNightPushOptionEnable(bool isActive)
    {
        // 1. 버튼 활성화
        setOptionBtnEnable(NightPushBtnBGSpr, isActive);

        // 2. 버튼 글자 설정
        setBtnEnableLabel(isActive, NightPushBtnLabel);

        // 3. 상태 저장
        if (OptionData.Instance != null &&
            OptionData.Instance.OptionSetting != null)
        {
            OptionData.Instance.OptionSetting.SetEnableNightPush(isActive);
            OptionData.Instance.SaveOptionSettingData();
        }
    }

    /// GUI 셋팅
    private void setBtnEnableLabel(bool isActive, UILabel label)
    {
        // A missing caption label is skipped silently, which lets the setters call this without
        // checking first.
        if (null == label)
            return;

        // Message 257 is shown when the option is on and 258 when it is off, always in white.
        if (!isActive)
            UtilitySetting.SET_LABEL(label, S03_DATA_OBJECT.Instance.GET_MESSAGE(258), Color.white);
        else
            UtilitySetting.SET_LABEL(label, S03_DATA_OBJECT.Instance.GET_MESSAGE(257), Color.white);
    }
    /// <summary>
    /// Public, unlike the other helpers. Builds the caption by appending message 524 (active) or
    /// 525 (inactive) to the given prefix message, with no separator added here. For example,
    /// setBattleHudEffectEnable passes 527, so an active HUD shows message 527 followed by message
    /// 524.
    /// </summary>
    public void setBtnShowOffOptionEnable(bool isActive, int baltteEffectDescIndex, UILabel label)
    {
        if (null == label)
            return;

        if (true == isActive)
            UtilitySetting.SET_LABEL(label, S03_DATA_OBJECT.Instance.GET_MESSAGE(baltteEffectDescIndex) + S03_DATA_OBJECT.Instance.GET_MESSAGE(524), Color.white);
        else
            UtilitySetting.SET_LABEL(label, S03_DATA_OBJECT.Instance.GET_MESSAGE(baltteEffectDescIndex) + S03_DATA_OBJECT.Instance.GET_MESSAGE(525), Color.white);
    }

    /// <summary>
    /// Sprite names are looked up in the atlas of btnBGSpr: UI_BTN_BLUE_H56 when active and
    /// UI_BTN_RED_H56 when inactive. A null sprite is skipped, so the other steps of a setter still
    /// run.
    /// </summary>
    private void setOptionBtnEnable(UISprite btnBGSpr, bool isActive)
    {
        if (null == btnBGSpr)
            return;

        string spriteName = string.Empty;
        
        if (true == isActive)
            spriteName = "UI_BTN_BLUE_H56";
        else
            spriteName = "UI_BTN_RED_H56";

        btnBGSpr.spriteName = spriteName;
    }

    private void reset()
    {

    }
}

#pragma warning restore
