/*
 * Drives the PvP banner: start, victory, lose, end and countdown screens. Each screen is made by
 * switching a fixed set of PvpSpr entries on or off and then activating the object. After victory
 * or lose, Update waits out a first timer, then shows the end screen while a second timer runs,
 * and finally calls reset, which hides everything. The timers are loaded only by START and reset;
 * with their initial zeros, a result would jump to the end screen and reset on the next frame.
 */
using UnityEngine;

public class UIPvp : MonoBehaviour {
    public UISprite[] PvpSpr;
    public UISprite[] CountSpr;

    /// <summary>
    /// Set by VICTORY and LOSE and cleared by START and reset; while it is true, Update runs the
    /// end sequence.
    /// </summary>
    bool isActiveEndtPvp = false;
    /// <summary>
    /// Seconds the result stays up before the end screen appears; START and reset load it with 3.
    /// </summary>
    float pvpEndDelayT = 0.0f;
    /// <summary>
    /// Seconds the end screen stays up before reset; START and reset load it with 1, and it only
    /// counts down once the first timer reaches zero.
    /// </summary>
    float pvpCompleteEndDelayT = 0.0f;

    void Update()
    {
        
        if (isActiveEndtPvp)
        {
           // Scaled by GLOBAL_DELTA_T, so with a scale of 2 the three-second result lasts 1.5
           // seconds.
           pvpEndDelayT -= (Time.deltaTime * UtilitySetting.GLOBAL_DELTA_T);
            if (pvpEndDelayT <= 0.0f)
            {
                pvpEndDelayT = 0.0f;
                
                // Runs on every frame of the second phase, so the end screen is re-applied and the
                // target indices stay -1 until reset.
                SetActivateEND(true);
                
                pvpCompleteEndDelayT -= (Time.deltaTime * UtilitySetting.GLOBAL_DELTA_T);
                if(pvpCompleteEndDelayT <= 0.0f)
                {
                    // reset clears the end flag and deactivates the object, which ends the
                    // sequence.
                    reset();
                }
            }
        }
    }

    public void Initialize()
    {
        initialize();
    }
    /// <summary>
    /// Hides every PvpSpr entry, then shows both count sprites using the digit sprite for count;
    /// for example, 3 gives UI_IMG_COUNT3.
    /// </summary>
    public void SetActiveCount(bool isActive, int count)
    {
        for(int i = 0; i < PvpSpr.Length; i++)
        {            
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, PvpSpr[i].gameObject);
        }

        setCntSprite(isActive, count);
        setActive(isActive);
    }

    /// <summary>
    /// This method and the other screen setters read PvpSpr entries 0 to 6, so the array needs at
    /// least seven entries. Victory shows entries 1, 2 and 3 and tints entry 1 blue.
    /// </summary>
    public void SetActivateVICTORY(bool isActive)
    {
        setCntSprite(false, 0);
        if (PvpSpr != null)
        {
            if (null != PvpSpr[1])
            {
                UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, PvpSpr[1].gameObject);
                PvpSpr[1].color = new Color32(0, 54, 154, 255);
            }
            if (null != PvpSpr[2])
            {
                UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, PvpSpr[2].gameObject);
            }
            if (null != PvpSpr[3])
            {
                UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, PvpSpr[3].gameObject);
            }
            if (null != PvpSpr[0])
            {
                UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, PvpSpr[0].gameObject);
            }
            if (null != PvpSpr[4])
            {
                UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, PvpSpr[4].gameObject);
            }
            if (null != PvpSpr[5])
            {
                UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, PvpSpr[5].gameObject);
            }
            if (null != PvpSpr[6])
            {
                UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, PvpSpr[6].gameObject);
            }
        }

        isActiveEndtPvp = true;
        setActive(isActive);
    }

    /// <summary>
    /// Matches victory, except entry 4 replaces entry 3 and entry 1 is tinted red.
    /// </summary>
    public void SetActivateLOSE(bool isActive)
    {        
        setCntSprite(false, 0);
        if (PvpSpr != null)
        {
            if (null != PvpSpr[1])
            {
                UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, PvpSpr[1].gameObject);

                PvpSpr[1].color = new Color32(143, 0, 0, 255);
            }

            if (null != PvpSpr[2])
            {
                UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, PvpSpr[2].gameObject);
            }           
            
            if (null != PvpSpr[4])
            {
                UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, PvpSpr[4].gameObject);
            }
            if (null != PvpSpr[0])
            {
                UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, PvpSpr[0].gameObject);
            }
            if (null != PvpSpr[3])
            {
                UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, PvpSpr[3].gameObject);
            }
            if (null != PvpSpr[5])
            {
                UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, PvpSpr[5].gameObject);
            }
            if (null != PvpSpr[6])
            {
                UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, PvpSpr[6].gameObject);
            }            
        }
        
        isActiveEndtPvp = true;
        setActive(isActive);
    }

    /// <summary>
    /// Reloads both timers and clears the end flag, which stops a running end sequence. It shows
    /// entry 0 with the start background, plus entries 2 and 5.
    /// </summary>
    public void SetActivateSTART(bool isActive)
    {
        pvpEndDelayT = 3.0f;
        pvpCompleteEndDelayT = 1.0f;
        setCntSprite(false, 0);
        if (PvpSpr != null)
        {
            if (null != PvpSpr[2])
            {
                UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, PvpSpr[2].gameObject);
            }
            if (null != PvpSpr[5])
            {
                UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, PvpSpr[5].gameObject);
            }
            if (null != PvpSpr[0])
            {
                UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, PvpSpr[0].gameObject);
                PvpSpr[0].spriteName = "UI_IMG_PVP_START_BG";
            }
            if (null != PvpSpr[1])
            {
                UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, PvpSpr[1].gameObject);
            }
            if (null != PvpSpr[3])
            {
                UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, PvpSpr[3].gameObject);
            }
            if (null != PvpSpr[4])
            {
                UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, PvpSpr[4].gameObject);
            }
            if (null != PvpSpr[6])
            {
                UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, PvpSpr[6].gameObject);
            }
        }

        isActiveEndtPvp = false;
        setActive(isActive);
    }

    /// <summary>
    /// Shows entry 0 with the end background, plus entries 2 and 6. It also sets the global target
    /// avatar indices to -1.
    /// </summary>
    public void SetActivateEND(bool isActive)
    {
        setCntSprite(false, 0);
        if (PvpSpr != null)
        {
            if (null != PvpSpr[2])
            {
                UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, PvpSpr[2].gameObject);
            }
            if (null != PvpSpr[6])
            {
                UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, PvpSpr[6].gameObject);
            }
            if (null != PvpSpr[0])
            {
                PvpSpr[0].spriteName = "UI_IMG_PVP_END_BG";
                UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, PvpSpr[0].gameObject);
            }
            if (null != PvpSpr[1])
            {
                UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, PvpSpr[1].gameObject);
            }
            if (null != PvpSpr[3])
            {
                UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, PvpSpr[3].gameObject);
            }
            if (null != PvpSpr[4])
            {
                UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, PvpSpr[4].gameObject);
            }
            if (null != PvpSpr[5])
            {
                UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, PvpSpr[5].gameObject);
            }
        }

        S01_GLOBAL_OBJECT.Instance.tTargetAvatarObjectIndex = -1;
        S01_GLOBAL_OBJECT.Instance.tTargetAvatarObjectUniqIndex = -1;

        setActive(isActive);
    }

    public void Reset()
    {
        reset();
    }

    private void initialize()
    {
        reset();
    }
    /// <summary>
    /// CountSpr entry 0 gets the digit sprite name, while entry 1 is only toggled, so a non-null
    /// array needs at least two entries.
    /// </summary>
    private void setCntSprite(bool isActive, int cnt)
    {
        if (CountSpr == null)
            return;

        if (CountSpr[0] != null)
        {
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, CountSpr[0].gameObject);
            CountSpr[0].spriteName = string.Format("UI_IMG_COUNT{0}", cnt);
        }

        if (CountSpr[1] != null)
        {
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, CountSpr[1].gameObject);
        }
    }
    private void setActive( bool isActive )
    {
        UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, gameObject);        
    }
    /// <summary>
    /// Unlike the screen setters, these loops check no entries for null, so every PvpSpr and
    /// CountSpr element must be assigned.
    /// </summary>
    private void reset()
    {
        pvpEndDelayT = 3.0f;
        pvpCompleteEndDelayT = 1.0f;
        setCntSprite(false, 0);
        isActiveEndtPvp = false;
       
        for (int i = 0; i < PvpSpr.Length; i++)
        {
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, PvpSpr[i].gameObject);
        }

        for (int i = 0; i < CountSpr.Length; i++)
        {
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, CountSpr[i].gameObject);
        }

        setActive(false);
    }
}
