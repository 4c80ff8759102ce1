/*
 * Shared title-scene overlay that fades a cover texture and shows short-lived status text. FADE_IN
 * and FADE_OUT set a start alpha and a direction. Update then steps alpha each frame by
 * GLOBAL_DELTA_T × speed × Time.deltaTime until it reaches 1 or 0, and writes it into CoverTex's
 * color. SetLabelText shows the text and starts a timer that Update advances at the same rate,
 * clearing the label once the timer reaches labelLimitShowTime.
 */
using UnityEngine;

public class COMMONPanelUI : UIObj
{
	public UITexture CoverTex;

	public UILabel ExceptionLabel;

	private float speed;

	private float alpha;

	private bool fadeInAction;

	private bool fadeOutAction;

	private Color col;

	private float deltaTime;

	private bool isShowLabel;

	/// <summary>
	/// Limit for the label timer: with speed 1 and GLOBAL_DELTA_T 1, the text clears after about
	/// one second of frames.
	/// </summary>
	private float labelLimitShowTime = 1f;

	private void Update()
	{
		// When both flags are true or both are false, alpha is left unchanged; FADE_IN and
		// FADE_OUT each set exactly one flag.
		if (fadeInAction && !fadeOutAction)
		{
			alpha += UtilitySetting.GLOBAL_DELTA_T * speed * Time.deltaTime;
			if (alpha >= 1f)
			{
				fadeInAction = false;
				fadeOutAction = false;
				alpha = 1f;
			}
		}
		if (!fadeInAction && fadeOutAction)
		{
			alpha -= UtilitySetting.GLOBAL_DELTA_T * speed * Time.deltaTime;
			if (alpha <= 0f)
			{
				fadeInAction = false;
				fadeOutAction = false;
				alpha = 0f;
			}
		}
		if (null != CoverTex)
		{
			// col keeps the RGB captured in reset, so only alpha changes here.
			col.a = alpha;
			CoverTex.color = col;
		}
		if (isShowLabel)
		{
			deltaTime += UtilitySetting.GLOBAL_DELTA_T * speed * Time.deltaTime;
			if (deltaTime >= labelLimitShowTime)
			{
				// Clearing through SetLabelText re-arms isShowLabel, so the next two lines must
				// reset it; otherwise the label would be cleared again at every interval.
				SetLabelText(string.Empty, Color.white);
				deltaTime = 0f;
				isShowLabel = false;
			}
		}
	}

	/// <summary>
	/// Each call restarts the timer, so a newer message gets the full display time.
	/// </summary>
	public void SetLabelText(string text, Color color)
	{
		if (null != ExceptionLabel)
		{
			ExceptionLabel.text = text;
			ExceptionLabel.color = color;
		}
		deltaTime = 0f;
		isShowLabel = true;
	}

	public void FADE_IN()
	{
		alpha = 0f;
		fadeInAction = true;
		fadeOutAction = false;
	}

	public void FADE_OUT()
	{
		alpha = 1f;
		fadeInAction = false;
		fadeOutAction = true;
	}

	public override void Initialize(int depth)
	{
		setData(UtilitySetting.E_SCENE_TYPE.TITLE, base.gameObject);
		reset();
		base.Initialize(depth);
	}

	public override void DeInitialize()
	{
		base.DeInitialize();
	}

	public override void ActivateUI()
	{
		base.ActivateUI();
	}

	public override void DeActivateUI()
	{
		base.DeActivateUI();
	}

	/// <summary>
	/// Captures the cover's current color so that fades only alter alpha, then leaves the panel
	/// activated.
	/// </summary>
	private void reset()
	{
		speed = 1f;
		alpha = 0f;
		fadeInAction = false;
		fadeOutAction = false;
		if (null != CoverTex)
		{
			col = CoverTex.color;
		}
		deltaTime = 0f;
		isShowLabel = false;
		setactivate(true);
	}
}
