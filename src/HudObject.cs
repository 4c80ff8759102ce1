/*
 * Drives one reusable floating HUD marker: a damage number, an experience-gain line or a
 * battle-effect sprite, placed over a world object's screen position. Initialize caches the
 * Animation's clip names and resets the marker. It must run first, because reset supplies the
 * speeds and the 5x start scale the other methods read. The damage and experience setters pick a
 * clip index, place the marker, activate it and start FinishAnimation, which plays that clip for
 * its length and then resets. The battle-effect setter starts no clip; Update, which acts only for
 * that action type, raises, shrinks and fades the marker until it resets itself.
 */
using UnityEngine;
using System.Collections;

public class HudObject : MonoBehaviour
{
	public UILabel dmgLabel;
    public UISprite[] battleEffectSprs;

    public Animation HudAnimation;
    public string[] AnimationName;

    private int curAnimationIndex;
    /// <summary>
    /// Phase of the Update animation: 0 shrinks, 1 fades, and -1, set by reset, matches no case, so
    /// Update only moves the marker.
    /// </summary>
    private int state;

    public bool isActive { get; private set; }

    private Vector3 initializedScale, updateScaleSize, updateMovePos;

	private float decreaseSizeSpeed, decreaseSizeDelta_T = 0f;
	private float moveUpSpeed, moveUpDelta_T = 0f;
	private float fadeOutSpeed, fadeOutDelta_T = 0f;

    private Color labelCol;
    /// <summary>
    /// Behaviour selector: -1 after Initialize, 0 for damage, 2 for experience, 3 for a battle
    /// effect; Update does its work only for 3.
    /// </summary>
    private int actionType;

	void Update()
	{
        if (actionType != 3) return;

        if (!isActive) return;

        updateMovePos = this.transform.localPosition;
        // The delta accumulates rather than being replaced, so the rise added each frame grows and
        // the marker accelerates upward.
        moveUpDelta_T += Time.deltaTime * (moveUpSpeed * UtilitySetting.GLOBAL_DELTA_T);
        updateMovePos.y += moveUpDelta_T;

        transform.localPosition = updateMovePos;

        switch (state)
		{
            case 0:
                updateScaleSize = this.transform.localScale;
                decreaseSizeDelta_T += Time.deltaTime * (decreaseSizeSpeed * UtilitySetting.GLOBAL_DELTA_T);

                // The accumulated delta comes off both axes until either axis reaches 2 or below.
                // From the start scale of 5 this ends the shrink phase, and fading begins on the
                // next frame.
                if (updateScaleSize.x > 2f && updateScaleSize.y > 2f)
                {
                    updateScaleSize = new Vector3((this.transform.localScale.x - decreaseSizeDelta_T), (this.transform.localScale.y - decreaseSizeDelta_T), 1f);
                    transform.localScale = updateScaleSize;
                }
                else
                {
                    state = 1;
                }
                break;

            case 1:
                fadeOutDelta_T += Time.deltaTime * (fadeOutSpeed * UtilitySetting.GLOBAL_DELTA_T);
                // Alpha also drops by an accumulated amount, so the fade speeds up. Once alpha
                // reaches 0, Reset hides and rewinds the marker.
                labelCol.a -= fadeOutDelta_T;

                if (labelCol.a <= 0f)
                    Reset();
                break;
        }
	}

    public void Initialize ()
    {
        initialize();
        actionType = -1;
        
        if (HudAnimation != null)
        {
            int i = 0;
            AnimationName = new string[3];
            // Names are stored in the Animation's enumeration order, so the indices 0, 1 and 2
            // chosen by the setters refer to that order.
            foreach (AnimationState state in HudAnimation)
            {
                AnimationName[i++] = state.name;
            }
        }
    }

    public void SetActiveHudAction(int dmg, Transform ownerTransform, int type, int isCritical)
    {
        // A zero amount shows nothing and leaves the marker's current state untouched.
        if (dmg == 0)
            return;

        actionType = 0;

        isActive = true;

        if (null != dmgLabel)
        {
            // Player or Mate
            if (type == 0)
            {
                labelCol = (Color)new Color32(152, 3, 0, 0xff);
                // For player or mate damage both branches choose clip 2; only the Update phase
                // differs.
                if (isCritical == 1)
                {
                    state = 1;
                    curAnimationIndex = 2;
                }
                else
                {
                    state = 0;
                    curAnimationIndex = 2;
                }
                UtilitySetting.SET_LABEL(dmgLabel, string.Format("{0}", dmg), labelCol);
            }
            // Monster
            else if (type == 1)
            {
                if (isCritical == 1)
                {
                    state = 0;
                    labelCol = Color.white;
                    curAnimationIndex = 0;
                }
                else
                {
                    state = 1;
                    labelCol = (Color)new Color32(255, 196, 38, 0xff);
                    curAnimationIndex = 1;
                }
                UtilitySetting.SET_LABEL(dmgLabel, string.Format("{0}", dmg), labelCol);
            }
        }
        
        decreaseSizeDelta_T = 0f;
        fadeOutDelta_T = 0f;
        moveUpDelta_T = 0f;

        updateMovePos = ownerTransform.localPosition;

        Vector3 pos = UtilitySetting.Get2DUIPos(ownerTransform.position);
        pos.z = 0f;

        // Lift above the owner's screen position: 0.3 for a monster critical, 0.4 for a monster
        // normal hit, 0.2 for any other type.
        if (type == 1)
        {
            if (isCritical == 1)
                this.transform.position = new Vector3(pos.x, pos.y + 0.3f, 0f);
            else
                this.transform.position = new Vector3(pos.x, pos.y + 0.4f, 0f);
        }
        else
            this.transform.position = new Vector3(pos.x, pos.y + 0.2f, 0f);
        // The object is activated before StartCoroutine because Unity cannot start a coroutine on
        // an inactive GameObject.
        setActivate(true);

        StartCoroutine("FinishAnimation");
    }

    IEnumerator FinishAnimation()
    {
        // Plays the chosen clip for its full length, then stops it and resets, so the marker hides
        // itself without any caller.
        HudAnimation.Play(AnimationName[curAnimationIndex]);
        yield return new WaitForSeconds(HudAnimation.GetClip(AnimationName[curAnimationIndex]).length);
        HudAnimation.Stop();
        Reset();
    }

    public void SetActiveHudExpAction(int exp, Transform ownerTransform)
    {
        actionType = 2;

        state = 1;
        isActive = true;

        // The n0 format inserts group separators: 12345 shows as 12,345 under a comma-grouping
        // culture.
        UtilitySetting.SET_LABEL_FIXCOLOR(dmgLabel, string.Format("경험치 + {0:n0}", exp));
        updateScaleSize = initializedScale;

        decreaseSizeDelta_T = 0f;
        fadeOutDelta_T = 0f;
        moveUpDelta_T = 0f;

        updateMovePos = ownerTransform.localPosition;

        Vector3 pos = UtilitySetting.Get2DUIPos(ownerTransform.position);
        pos.z = 0f;

        // The random lift of 0.05 to 0.1 puts consecutive gains at one spot at slightly different
        // heights.
        this.transform.position = pos + new Vector3(0f, UnityEngine.Random.Range(0.05f, 0.1f), 0f);

        curAnimationIndex = 0;

        setActivate(true);

        StartCoroutine("FinishAnimation");
    }

    public void SetActiveBattleEffectAction(int type, Transform ownerTransform)
    {
        if (battleEffectSprs == null)
            return;

        for (int i = 0; i < battleEffectSprs.Length; i++)
        {
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, battleEffectSprs[i].gameObject);
        }

        // Only the sprite at type - 3 is shown, so type 3 selects index 0 and type 4 selects index
        // 1; the loop above hid all the others.
        UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, battleEffectSprs[type - 3].gameObject);

        actionType = 3;

        state = 0;
        // Alpha restarts at 1 so the fade phase counts down from full.
        labelCol.a = 1f;
        isActive = true;

        updateScaleSize = initializedScale;

        decreaseSizeDelta_T = 0f;
        fadeOutDelta_T = 0f;
        moveUpDelta_T = 0f;

        updateMovePos = ownerTransform.localPosition;

        Vector3 pos = UtilitySetting.Get2DUIPos(ownerTransform.position);
        pos.z = 0f;

        this.transform.position = pos;
        this.transform.localScale = initializedScale;

        curAnimationIndex = 0;

        setActivate(true);
    }

	public void Reset ()
	{
		reset();
	}

	private void initialize()
	{
		reset();
	}

    private void setActivate(bool isActivate)
    {
        UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActivate, this.gameObject);
    }

    void reset()
    {
        isActive = false;
        state = -1;

        // These assignments are the only place the speeds and start scale are set, so the setters
        // and Update read zeros until reset has run.
        initializedScale = Vector3.one * 5f;
        updateScaleSize = Vector3.one;

        decreaseSizeSpeed = 5f;
        decreaseSizeDelta_T = 0f;

        fadeOutSpeed = 0.3f;
        fadeOutDelta_T = 0f;
        moveUpSpeed = 15f;

        this.transform.localPosition = Vector3.zero;
        this.transform.localScale = Vector3.one;

        setActivate(false);
    }
}
