// Stands in for NGUI: the controls (UIButton, UIInput, UIToggle, UIProgressBar, UISlider, UIColorPicker,
// UIEventTrigger, UITextList) and UICamera. Each keeps the state a person would see and runs its
// event list when that state changes; there is no touch input, no drawing.
using System.Collections.Generic;
using UnityEngine;

public class UIButton : MonoBehaviour
{
	string mNormalSprite;
	Color mDefaultColor = Color.white;

	// The sprite shown when the button is not pressed; it is set on the button's sprite.
	public string normalSprite
	{
		get { return mNormalSprite; }
		set
		{
			mNormalSprite = value;
			UISprite sprite = GetComponent<UISprite>();
			if (sprite != null) sprite.spriteName = value;
		}
	}

	// The colour shown when the button is not pressed; it is set on the button's widget.
	public Color defaultColor
	{
		get { return mDefaultColor; }
		set
		{
			mDefaultColor = value;
			UIWidget widget = GetComponent<UIWidget>();
			if (widget != null) widget.color = value;
		}
	}
}

public class UIInput : MonoBehaviour
{
	public string value = "";
	public Color activeTextColor = Color.white;
	public Color defaultColor = Color.white;
	public bool isSelected;
	public List<EventDelegate> onChange = new List<EventDelegate>();

	public void Set(string text, bool notify)
	{
		value = text;
		if (notify) EventDelegate.Execute(onChange);
	}
}

public class UIToggle : MonoBehaviour
{
	bool mValue;
	public List<EventDelegate> onChange = new List<EventDelegate>();

	public bool value
	{
		get { return mValue; }
		set { Set(value, true); }
	}

	public void Set(bool state, bool notify)
	{
		if (mValue == state) return;
		mValue = state;
		if (notify) EventDelegate.Execute(onChange);
	}
}

public class UIProgressBar : MonoBehaviour
{
	// The bar whose onChange is running.
	public static UIProgressBar current;

	public UISprite foregroundWidget;
	public UISprite backgroundWidget;
	public List<EventDelegate> onChange = new List<EventDelegate>();

	float mValue = 1f;

	public float value
	{
		get { return mValue; }
		set
		{
			float v = Mathf.Clamp01(value);
			if (mValue == v) return;
			mValue = v;
			UIProgressBar last = current;
			current = this;
			EventDelegate.Execute(onChange);
			current = last;
		}
	}
}

public class UISlider : UIProgressBar { }

public class UIColorPicker : MonoBehaviour
{
	// The picker whose onChange is running.
	public static UIColorPicker current;

	public List<EventDelegate> onChange = new List<EventDelegate>();
	Color mValue = Color.white;

	public Color value
	{
		get { return mValue; }
		set
		{
			mValue = value;
			UIColorPicker last = current;
			current = this;
			EventDelegate.Execute(onChange);
			current = last;
		}
	}
}

public class UIEventTrigger : MonoBehaviour
{
	// The trigger whose list is running.
	public static UIEventTrigger current;

	public List<EventDelegate> onClick = new List<EventDelegate>();
	public List<EventDelegate> onPress = new List<EventDelegate>();
	public List<EventDelegate> onRelease = new List<EventDelegate>();

	// The touch messages NGUI sends to the object under the finger (SendMessage by name).
	void OnClick() { Run(onClick); }

	void OnPress(bool pressed) { Run(pressed ? onPress : onRelease); }

	void Run(List<EventDelegate> list)
	{
		current = this;
		EventDelegate.Execute(list);
		current = null;
	}
}

public class UITextList : MonoBehaviour
{
	public UILabel textLabel;
	List<string> mLines = new List<string>();

	public void Add(string text)
	{
		mLines.Add(text);
		Show();
	}

	public void Clear()
	{
		mLines.Clear();
		Show();
	}

	// Drops the lines whose nickname link names the kicked user.
	public void RemoveChat_UserKick(string nickName)
	{
		mLines.RemoveAll(l => l.Contains("[url=" + nickName + "]"));
		Show();
	}

	void Show()
	{
		if (textLabel != null) textLabel.text = string.Join("\n", mLines);
	}
}

public class UICamera : MonoBehaviour
{
	static List<UICamera> sList = new List<UICamera>();

	// There is no touch input, so no raycast ever hits.
	public static RaycastHit lastHit;

	// The camera of the first enabled UICamera.
	public static Camera mainCamera
	{
		get { return sList.Count > 0 ? sList[0].GetComponent<Camera>() : null; }
	}

	void OnEnable() { sList.Add(this); }

	void OnDisable() { sList.Remove(this); }
}
