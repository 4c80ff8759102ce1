using UnityEngine;
using VoxelBusters.NativePlugins;
using VoxelBusters.Serialization;
using VoxelBusters.Utility;
using UnityEngine.UI;
#if UNITY_EDITOR
using UnityEditor;

#endif

public class TitleConnect : MonoBehaviour
{
    public UILabel ServerChangeLabel;
    public UILabel CurrServerNameLabel;
    public UILabel CurrServerStateLabel;

    public UISprite ServerSelectBG;
    public UISprite BttomBG;
    public UISprite DivideBG;

    private int serverStateIdx = 0;

    public void Initialized()
    {
        reset();
    }

    public void SetCurrentServerInfo(string servername, int serverstate)
    {
        serverStateIdx = serverstate;

        if (null != CurrServerNameLabel)
        {
            UtilitySetting.SET_LABEL(CurrServerNameLabel, servername, Color.white);
        }

        TITLEPanelUI curobj = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.TITLE, "TITLE").CurrSceneUIObj.GetComponent<TITLEPanelUI>();
        if (null != curobj)
        {
            curobj.SetServerStateLabel(CurrServerStateLabel, serverstate);
        }
    }

    public void SetActive(bool isActive)
    {
        setActive(isActive);
    }

    public void OnClickServerChange()
    {
        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(3);
        TITLEPanelUI curobj = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.TITLE, "TITLE").CurrSceneUIObj.GetComponent<TITLEPanelUI>();
        if (null != curobj)
        {
            curobj.ChangeStep(1);
        }
    }

    public void OnClickConnect()
    {
        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(3);
        if (serverStateIdx == 1 || serverStateIdx == 4 || serverStateIdx == 5)
        {
            S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(342), Color.red);
            return;
        }

        TITLEPanelUI curobj = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.TITLE, "TITLE").CurrSceneUIObj.GetComponent<TITLEPanelUI>();
        if (null != curobj)
        {
            curobj.OnServerConnect();
        }
    }

    void setLabelText()
    {
        if (null != ServerChangeLabel)
        {
            UtilitySetting.SET_LABEL(ServerChangeLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(21), Color.white);
        }
        if (null != CurrServerNameLabel)
        {
            UtilitySetting.SET_LABEL(CurrServerNameLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(21), Color.red);
        }
        if (null != CurrServerStateLabel)
        {
            UtilitySetting.SET_LABEL(CurrServerStateLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(21), Color.red);
        }
    }

    void setActive(bool isActive)
    {
        UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, this.gameObject);
    }

    void reset()
    {
        serverStateIdx = -1;
        setLabelText();

        if (true == AssetBundleManager.Instance.ASSETBUNDLE_MODE)
        {
            setBGSprite();
        }
    }
    void setBGSprite()
    {
        if (null == ServerSelectBG.atlas)
        {
            ServerSelectBG.atlas = AssetLoad.GetAtlasPrefab("Unity_UI2_Atlas");
            ServerSelectBG.spriteName = "UI_BTN_MAX";
        }

        if (null == BttomBG.atlas)
        {
            BttomBG.atlas = AssetLoad.GetAtlasPrefab("Unity_UI2_Atlas");
            BttomBG.spriteName = "UI_GRADATION_CENTER";
        }

        if (null == DivideBG.atlas)
        {
            DivideBG.atlas = AssetLoad.GetAtlasPrefab("Unity_UI2_Atlas");
            DivideBG.spriteName = "UI_IMG_10X10";
        }
    }
}
