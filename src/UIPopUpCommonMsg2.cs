/*
 * Shows a message on a scroll-style banner and hides it again after a fixed time. SetMessage fills
 * the label and activates the object. Activation runs OnEnable, which rewinds the two end-piece
 * tweens and starts a seven-second timer. That timer calls InActiveObject, which clears the busy
 * flag that callers poll through IsExcuteMsg.
 */
using UnityEngine;

public class UIPopUpCommonMsg2 : MonoBehaviour
{
	UIPanel panel;
	public UILabel LBMsg;
	public UISprite USBG;
	public float FadeoutValue;
    public Vector3 Vec3_LeftStartPos = new Vector3(-6, 0, 0);
    public Vector3 Vec3_RightStartPos = new Vector3(6, 0, 0);
    public Vector3 Vec3_LeftEndPos = new Vector3(-264.4f, 0, 0);
    public Vector3 Vec3_RightEndtPos = new Vector3(264.4f, 0, 0);

	public TweenPosition TPScrollLeft;
	public TweenPosition TPScrollRight;

    public UISprite spbg_1;
    public UISprite spgb_2;
    public UISprite scroll_Left;
    public UISprite scroll_Right;

    bool isExcuteMsg = false;
    public bool IsExcuteMsg
    { get { return isExcuteMsg; } }

	void Awake()
	{
        if (panel == null)
        {
            panel = GetComponent<UIPanel>();
        }

        // Sprites with no atlas get the shared UI atlas, so the sprite names set below can
        // resolve.
        if (null == spbg_1.atlas)
        {
            spbg_1.atlas = AssetLoad.GetAtlasPrefab("Unity_UI2_Atlas");
        }
        if (null == spgb_2.atlas)
        {
            spgb_2.atlas = AssetLoad.GetAtlasPrefab("Unity_UI2_Atlas");
        }
        if (null == scroll_Left.atlas)
        {
            scroll_Left.atlas = AssetLoad.GetAtlasPrefab("Unity_UI2_Atlas");
        }
        if (null == scroll_Right.atlas)
        {
            scroll_Right.atlas = AssetLoad.GetAtlasPrefab("Unity_UI2_Atlas");
        }

        // Objects whose name contains "2" use the SCROLL02/SCROLL01 sprites; all other objects use
        // SCROLL04/SCROLL03.
        if (transform.name.Contains("2"))
        {
            spbg_1.spriteName = "UI_IMG_SCROLL02";
            spgb_2.spriteName = "UI_IMG_SCROLL02";
            scroll_Left.spriteName = "UI_IMG_SCROLL01";
            scroll_Right.spriteName = "UI_IMG_SCROLL01";
        }
        else
        {
            spbg_1.spriteName = "UI_IMG_SCROLL04";
            spgb_2.spriteName = "UI_IMG_SCROLL04";
            scroll_Left.spriteName = "UI_IMG_SCROLL03";
            scroll_Right.spriteName = "UI_IMG_SCROLL03";
        }
    }


    void OnEnable()
    {
        isExcuteMsg = true;
        // The end pieces go back to their start offsets and the tweens rewind before they are
        // enabled, so each showing replays the opening from the start.
        TPScrollLeft.transform.localPosition = Vec3_LeftStartPos;
        TPScrollRight.transform.localPosition = Vec3_RightStartPos;
        panel.Refresh();
        TPScrollLeft.ResetToBeginning();
        TPScrollRight.ResetToBeginning();

        // Cancelling first leaves one pending hide, so the seven seconds count from this enable.
        CancelInvoke("InActiveObject");
        Invoke("InActiveObject", 7);
        TPScrollLeft.enabled = true;
        TPScrollRight.enabled = true;
    }

    void OnDisable()
    {
        isExcuteMsg = false;
        TPScrollLeft.transform.localPosition = Vec3_LeftStartPos;
        TPScrollRight.transform.localPosition = Vec3_RightStartPos;
    }

	public void SetMessage(string message)
	{
        // Turns literal backslash-n pairs into line breaks, so "A\\nB" shows as two lines.
        message = message.Replace("\\n", "\n");
        LBMsg.text = message;
        isExcuteMsg = true;
        // If the object is already active, OnEnable does not run again, so the text changes but
        // the hide timer keeps its earlier deadline.
        gameObject.SetActive(true);
	}

    /// <summary>
    /// Called by the timer. It puts the end pieces back at their start offsets before deactivating;
    /// OnDisable then sets the same offsets again.
    /// </summary>
    public void InActiveObject()
    {
        isExcuteMsg = false;
        TPScrollLeft.transform.localPosition = Vec3_LeftStartPos;
        TPScrollRight.transform.localPosition = Vec3_RightStartPos;
        gameObject.SetActive(false);
    }
}
