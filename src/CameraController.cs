/*
 * Sets this object's camera depth by scene type: -1 for PATCH, 1 for TITLE and PLAY, so in PATCH
 * it renders beneath cameras of higher depth.
 */
using UnityEngine;

public class CameraController : MonoBehaviour
{

    public static CameraController Instance;

	void Awake ()
	{
        Instance = this;

        reset();
    }

    public void ChangeCamera(UtilitySetting.E_SCENE_TYPE type)
    {
        changeCamera(type);
    }

    void changeCamera(UtilitySetting.E_SCENE_TYPE currActiveSceneType)
    {
        // Any other scene type leaves the depth unchanged.
        switch(currActiveSceneType)
        {
        case UtilitySetting.E_SCENE_TYPE.PATCH:
            setMainCamDepth(-1);
            break;
        case UtilitySetting.E_SCENE_TYPE.TITLE:
            setMainCamDepth(1);
            break;
        case UtilitySetting.E_SCENE_TYPE.PLAY:
            setMainCamDepth(1);
            break;
        }
    }
    void setMainCamDepth(int camDepth)
    {
        GetComponent<Camera>().depth = camDepth;
    }

    void reset()
    {
    }
}
