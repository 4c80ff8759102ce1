/*
 * Shows a system message that stays opaque for three seconds and then fades. The label and
 * background fade together until the label is transparent; the object then hides itself and clears
 * IsExcuteMsg.
 */
using UnityEngine;

public class UIPopUpCommonMsg3 : MonoBehaviour {
	public UILabel LBMsg;
	public UISprite USBG;
	public float FadeoutValue;

	bool isExcuteMsg = false;
	public bool IsExcuteMsg
	{ get { return isExcuteMsg; } }

	void Awake()
	{
        // The background atlas and sprite are filled in only in asset-bundle mode, and only when
        // no atlas is assigned.
        if (AssetBundleManager.Instance.ASSETBUNDLE_MODE && null == USBG.atlas)
        {
            USBG.atlas = AssetLoad.GetAtlasPrefab("Unity_UI2_Atlas");
            USBG.spriteName = "UI_IMG_SYSTEM_MESSAGE";
        }
    }

    void OnEnable()
    {
        // The first fade step runs after three seconds, then one runs every 0.1 seconds until
        // OnDisable cancels it.
        InvokeRepeating("FadeOut", 3f, 0.1f);
        isExcuteMsg = true;
    }

    void OnDisable()
    {
        CancelInvoke("FadeOut");
        isExcuteMsg = false;
    }

    void FadeOut()
    {        
        // Each step lowers alpha by Time.deltaTime times FadeoutValue. For example, 0.02 × 10 =
        // 0.2 per step, so five steps (about half a second) empty it. Only the label's alpha
        // decides when to hide.
        if (0 < LBMsg.color.a)
        {
            LBMsg.color = new Color(LBMsg.color.r, LBMsg.color.g, LBMsg.color.b, LBMsg.color.a - Time.deltaTime * FadeoutValue);
            USBG.color = new Color(USBG.color.r, USBG.color.g, USBG.color.b, USBG.color.a - Time.deltaTime * FadeoutValue);
        }
        else if (0 >= LBMsg.color.a)
        {
            gameObject.SetActive(false);
            isExcuteMsg = false;
        }
    }

    public void SetMessage(string message)
    {
        LBMsg.text = message;
        // Alpha is set back to 1, so a message shown after a fade starts fully visible.
        LBMsg.color = new Color(1, 1, 1, 1);        
        USBG.color = new Color(1, 1, 1, 1);        
        isExcuteMsg = true;
        gameObject.SetActive(true);

        Debug.Log("2msg");
    }

    public void SetMessage(string message, Color colr)
    {
        isExcuteMsg = true;

        LBMsg.text = message;
        LBMsg.color = colr;
        USBG.color = new Color(1, 1, 1, 1);        

        gameObject.SetActive(true);
    }
}
