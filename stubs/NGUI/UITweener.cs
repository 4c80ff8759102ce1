// Stands in for NGUI: the tweens (UITweener, TweenPosition, TweenRotation, TweenScale, TweenAlpha). An
// enabled tween moves from `from` to `to` over `duration` on the engine clock (Time.deltaTime), applies
// the value each frame, and at the end switches itself off and runs onFinished.
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public float duration = 1f;
	public List<EventDelegate> onFinished = new List<EventDelegate>();

	float mFactor;
	// Set once the ends are known: given by the code, or taken from the object.
	protected bool mHasEnds;

	protected abstract void Apply(float factor);

	protected abstract void TakeEndsFromObject();

	// Ends the code never gave are the object's current value, as for a tween added in the editor;
	// so such a tween changes nothing.
	void Awake()
	{
		if (mHasEnds) return;
		mHasEnds = true;
		TakeEndsFromObject();
	}

	void Update()
	{
		mFactor = duration > 0f ? Mathf.Clamp01(mFactor + Time.deltaTime / duration) : 1f;
		Apply(mFactor);
		if (mFactor >= 1f)
		{
			enabled = false;
			EventDelegate.Execute(onFinished);
		}
	}

	public void ResetToBeginning()
	{
		mFactor = 0f;
		if (mHasEnds) Apply(0f);
	}

	public void PlayForward()
	{
		if (mFactor >= 1f) mFactor = 0f;
		enabled = true;
	}
}

// A tween of one of the transform's vectors, which each kind names.
public abstract class TweenVector3 : UITweener
{
	Vector3 mFrom, mTo;
	public Vector3 from { get { return mFrom; } set { mFrom = value; mHasEnds = true; } }
	public Vector3 to { get { return mTo; } set { mTo = value; mHasEnds = true; } }

	protected abstract Vector3 current { get; set; }

	protected override void TakeEndsFromObject() { mFrom = mTo = current; }

	protected override void Apply(float f) { current = mFrom + (mTo - mFrom) * f; }
}

public class TweenPosition : TweenVector3
{
	protected override Vector3 current { get { return transform.localPosition; } set { transform.localPosition = value; } }
}

public class TweenRotation : TweenVector3
{
	protected override Vector3 current { get { return transform.localEulerAngles; } set { transform.localEulerAngles = value; } }
}

public class TweenScale : TweenVector3
{
	protected override Vector3 current { get { return transform.localScale; } set { transform.localScale = value; } }
}

// Fades the widget on its object, or else its SpriteRenderer.
public class TweenAlpha : UITweener
{
	float mFrom = 1f, mTo = 1f;
	public float from { get { return mFrom; } set { mFrom = value; mHasEnds = true; } }
	public float to { get { return mTo; } set { mTo = value; mHasEnds = true; } }

	protected override void TakeEndsFromObject()
	{
		UIWidget w = GetComponent<UIWidget>();
		SpriteRenderer sr = GetComponent<SpriteRenderer>();
		if (w != null) mFrom = mTo = w.alpha;
		else if (sr != null) mFrom = mTo = sr.color.a;
	}

	protected override void Apply(float f)
	{
		float a = mFrom + (mTo - mFrom) * f;
		UIWidget w = GetComponent<UIWidget>();
		if (w != null)
		{
			w.alpha = a;
			return;
		}
		SpriteRenderer sr = GetComponent<SpriteRenderer>();
		if (sr != null)
		{
			Color c = sr.color;
			c.a = a;
			sr.color = c;
		}
	}
}
