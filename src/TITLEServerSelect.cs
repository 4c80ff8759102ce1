using UnityEngine;
using VoxelBusters.NativePlugins;
using VoxelBusters.Serialization;
using VoxelBusters.Utility;
using UnityEngine.UI;
#if UNITY_EDITOR
using UnityEditor;

#endif

public class TitleServerSelect : MonoBehaviour
{
    public UILabel ServerSelectLabel;
    public ServerInfoUI[] ServerInfoUI;

    public void Initialized()
    {
        reset();
    }

    public void SetServerInfoData(SERVER_INFO[] serverInfos)
    {
        if (null == ServerInfoUI)
        {
            return;
        }

        for (int i = 0; i < ServerInfoUI.Length; i++)
        {
            if (serverInfos.Length <= i)
            {
                ServerInfoUI[i].SetServerInfoData(0, 0, string.Empty, 8, false);
            }
            else
            {
                ServerInfoUI[i].SetServerInfoData(serverInfos[i].mServerRecomand, 1, serverInfos[i].mServerName, serverInfos[i].mServerState, true);
            }
        }
    }

    public void SetSelectServer(int index)
    {
        if (null == ServerInfoUI)
        {
            return;
        }

        for (int i = 0; i < ServerInfoUI.Length; i++)
        {
            if (i == index)
            {
                ServerInfoUI[i].SetActiveSelectSpr(1);
            }
            else
            {
                ServerInfoUI[i].SetActiveSelectSpr(0);
            }
        }
    }

    public void SetActive(bool isActive)
    {
        setActive(isActive);
    }

    public void OnClickExit()
    {
        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(3);
        TITLEPanelUI curobj = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.TITLE, "TITLE").CurrSceneUIObj.GetComponent<TITLEPanelUI>();
        if (null != curobj)
        {
            curobj.ChangeStep(0);
        }
    }

    void setActive(bool isActive)
    {
        UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, this.gameObject);
    }

    void reset()
    {
        if (null != ServerSelectLabel)
        {
            ServerSelectLabel.text = S03_DATA_OBJECT.Instance.GET_MESSAGE(21);
        }
        for (int i = 0; i < ServerInfoUI.Length; i++)
        {
            ServerInfoUI[i].Initialized();
        }
    }
}
