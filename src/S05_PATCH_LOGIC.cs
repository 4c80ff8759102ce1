/*
 * Runs the opening scene as a three-step sequence driven from Update: a black overlay fades out to
 * reveal the screen, the logic waits, then the overlay fades back to black and the login scene
 * loads. mLOGIC_STEP_VALUE holds the step (1 fading in, 2 waiting, 3 fading out), and the two fade
 * flags block the step logic while either fade runs.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class S05_PATCH_LOGIC : MonoBehaviour
{
	S01_GLOBAL_OBJECT mGLOBAL;

	bool mFADE_EFFCET_1_STATE;
	float mFADE_EFFCET_1_TIME;

	bool mFADE_EFFCET_2_STATE;
	float mFADE_EFFCET_2_TIME;

	int mLOGIC_STEP_VALUE;
	float mLOGIC_STEP_TIME;

	GameObject mUI_BACKGROUND_T_000;

	//////////////////////////////////////////////////////////////////////////////
	void Awake()
	{
		this.mGLOBAL = S01_GLOBAL_OBJECT.Instance;

		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}

	//////////////////////////////////////////////////////////////////////////////
	void Start()
	{
		this.mGLOBAL.mPRESENT_SCENE_NUMBER = 1;

		this.mFADE_EFFCET_1_STATE = true;
		this.mFADE_EFFCET_1_TIME = 0.0f;

		this.mFADE_EFFCET_2_STATE = false;
		this.mFADE_EFFCET_2_TIME = 0.0f;

		this.mLOGIC_STEP_VALUE = 1;
		this.mLOGIC_STEP_TIME = 0.0f;
		// GameObject.Find only returns active objects, so the overlay must be active when Start
		// runs or the fades throw.
		this.mUI_BACKGROUND_T_000 = GameObject.Find("UI_BACKGROUND_T_000");

		IAPManager.Instance.Initialize();
	}

	//////////////////////////////////////////////////////////////////////////////
	void Update()
	{
		this.PROCESS_FOR_FADE_IN();
		this.PROCESS_FOR_FADE_OUT();

		if (true == this.mFADE_EFFCET_1_STATE
			|| true == this.mFADE_EFFCET_2_STATE)
		{
			return;
		}

		if (this.mLOGIC_STEP_VALUE == 2)
		{
			this.mLOGIC_STEP_TIME = this.mLOGIC_STEP_TIME + Time.deltaTime;

			// Holds for 2 seconds after the fade-in finishes, and until the terms are accepted
			// (AssetBundleManager.mState), then reactivates the overlay and starts the fade-out.
			if (this.mLOGIC_STEP_TIME > 2.0f && false == AssetBundleManager.Instance.mState)
			{
				this.mUI_BACKGROUND_T_000.SetActive(true);

				this.mFADE_EFFCET_2_STATE = true;
				this.mFADE_EFFCET_2_TIME = 0.0f;

				this.mLOGIC_STEP_VALUE = 3;
				this.mLOGIC_STEP_TIME = 0.0f;
			}
		}
	}

	//////////////////////////////////////////////////////////////////////////////
	void PROCESS_FOR_FADE_IN()
	{
		if (false == this.mFADE_EFFCET_1_STATE)
			return;

		this.mFADE_EFFCET_1_TIME = this.mFADE_EFFCET_1_TIME + Time.deltaTime;

		// Alpha drops 765 per second, e.g. 102 after 0.2 s, and reaches 0 at about 1/3 s; the
		// clamp keeps the byte cast in range.
		int tALPHA = 255 - (int)(this.mFADE_EFFCET_1_TIME * 255 * 3);

		if (tALPHA < 0)
			tALPHA = 0;

		this.mUI_BACKGROUND_T_000.GetComponent<UITexture>().color = new Color32(0, 0, 0, (byte)tALPHA);

		if (tALPHA == 0)
		{
			// Hiding the overlay ends the fade-in and starts the step-2 timer from zero.
			this.mUI_BACKGROUND_T_000.SetActive(false);

			this.mFADE_EFFCET_1_STATE = false;
			this.mFADE_EFFCET_1_TIME = 0.0f;

			this.mLOGIC_STEP_VALUE = 2;
			this.mLOGIC_STEP_TIME = 0.0f;
		}
	}

	//////////////////////////////////////////////////////////////////////////////
	void PROCESS_FOR_FADE_OUT()
	{
		if (false == this.mFADE_EFFCET_2_STATE)
			return;

		this.mFADE_EFFCET_2_TIME = this.mFADE_EFFCET_2_TIME + Time.deltaTime;

		int tALPHA = 255 - (int)(this.mFADE_EFFCET_2_TIME * 255 * 3);

		if (tALPHA < 0)
			tALPHA = 0;

		// Inverts the fade so the overlay goes from clear to opaque black, e.g. alpha 153 after
		// 0.2 s.
		this.mUI_BACKGROUND_T_000.GetComponent<UITexture>().color = new Color32(0, 0, 0, (byte)(255 - tALPHA));

		if (tALPHA == 0)
		{
			// The flag is left set, so Update keeps returning early and this check repeats each
			// frame until the scene switches.
			if (this.mLOGIC_STEP_VALUE == 3)
			{
				SceneManager.LoadScene("M02_LOGIN");
			}
		}
	}

	//////////////////////////////////////////////////////////////////////////////
	// End of File
}
